// The host's commands: what a player (or a scene's own wiring) does to the game, and what the host shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Run splits one line into words and dispatches on the first. Find turns names into objects
    /// for the commands; Set, Into, New, Part and Parse write a typed value into a field or
    /// property by reflection; List, Show and Text print. The tagged map, used by touch and leave,
    /// is the only per-instance state.
    /// </summary>
    class Commands
    {
        /// <summary>
        /// These flags reach public and non-public instance members and, through FlattenHierarchy,
        /// public and protected statics of base classes; a private field declared on a base class
        /// is still not returned by GetField with them.
        /// </summary>
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
        readonly Dictionary<string, GameObject> tagged = new Dictionary<string, GameObject>();

        /// <summary>
        /// Only HostError becomes an "error: ..." line; a bad number, an unknown enum name or any
        /// other exception leaves Run to its caller. An empty or all-blank line gives an empty word
        /// list, so a[0] throws an out-of-range exception that is not caught here.
        /// </summary>
        public void Run(string line)
        {
            List<string> a = Split(line);
            try
            {
                switch (a[0])
                {
                    case "load": Need(a, 2); Application.LoadLevel(a[1]); Engine.Step(); Engine.Step(); break;
                    case "wait": Need(a, 2); Engine.RunSeconds(float.Parse(a[1], CultureInfo.InvariantCulture)); break;
                    // Only a[3] is passed, typed by Arg: "send Door Open 3" hands the int 3, "send
                    // Door Open" hands null, and words after a[3] are ignored.
                    case "send": Need(a, 3); Find(a[1]).SendMessage(a[2], a.Count > 3 ? Arg(a[3]) : null); break;
                    // a[2] may be "#TAG", which Other answers with a blank tagged trigger at
                    // a[1]'s object; true starts the contact, and leave passes false to end it.
                    case "touch": Need(a, 3); Physics.Contact(Find(a[1]), Other(a[2], Find(a[1])), true); break;
                    case "leave": Need(a, 3); Physics.Contact(Find(a[1]), Other(a[2], Find(a[1])), false); break;
                    case "add": Need(a, 2); Add(a[1], a.Skip(2)); break;
                    case "set": Need(a, 4); Set(a[1], a[2], a.Skip(3).ToList()); break;
                    case "axis": Need(a, 3); Input.SetAxis(a[1], float.Parse(a[2], CultureInfo.InvariantCulture)); break;
                    case "key": Need(a, 2); Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Engine.Step(); break;
                    case "click": Need(a, 3); Input.Click(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture)); Engine.Step(); break;
                    case "drag": Need(a, 3); Input.Drag(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture)); Engine.Step(); break;
                    // The words are rejoined with single spaces, so "gui Start   Game" looks for
                    // "Start Game"; Split has already removed any quotes.
                    case "gui": Need(a, 2); GUI.ClickText(string.Join(" ", a.Skip(1))); Engine.Step(); break;
                    case "show": Need(a, 2); Console.Write(Show(Find(a[1]))); break;
                    case "list": Console.WriteLine("scene " + Engine.CurrentScene); foreach (GameObject root in Engine.RootObjects()) List(root.transform, 0); break;
                    case "prefs": foreach (var p in PlayerPrefs.All()) Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)); break;
                    case "quit": Engine.Quit(); break;
                    default: Console.WriteLine("error: unknown command " + a[0]); break;
                }
            }
            catch (HostError e) { Console.WriteLine("error: " + e.Message); }
        }

        class HostError : Exception { public HostError(string message) : base(message) { } }

        /// <summary>
        /// count includes the command word and the message subtracts it: Need(a, 3) on "touch Door"
        /// reports "touch needs 2 argument(s)".
        /// </summary>
        static void Need(List<string> a, int count) { if (a.Count < count) throw new HostError(a[0] + " needs " + (count - 1) + " argument(s)"); }

        /// <summary>
        /// Splits at whitespace outside double quotes. Quotes are dropped and may sit inside a
        /// word: a"b c"d gives the single word ab cd. A quote has no escape, an unclosed quote
        /// keeps the rest of the line as one word, and "" gives an empty word because the quote
        /// marks a word as started.
        /// </summary>
        static List<string> Split(string line)
        {
            var parts = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line)
            {
                if (c == '"') { quoted = !quoted; any = true; continue; }
                if (char.IsWhiteSpace(c) && !quoted) { if (any) parts.Add(sb.ToString()); sb.Clear(); any = false; continue; }
                sb.Append(c); any = true;
            }
            if (any) parts.Add(sb.ToString());
            return parts;
        }

        // A name or a path of names as GameObject.Find takes it; an inactive object is found too.
        public static GameObject Find(string path)
        {
            // while a scene is built, its own objects come first (an object kept from the last scene may share a name)
            GameObject go = FindIn(Scenes.Building, path) ?? GameObject.Find(path) ?? FindIn(Engine.RootObjects(), path) ?? Scenes.Asset(path);
            // Each lookup returns null on a miss, so ?? moves on to the next one: the scene being
            // built, then GameObject.Find, then a walk of the loaded roots, then a scene asset.
            // Only when all four miss does the command fail.
            if (go == null) throw new HostError("no object " + path);
            return go;
        }

        /// <summary>
        /// Matches by the end of the hierarchy, not from the root: the last name must be the
        /// object's own and each earlier name its next parent up, so "B/C" finds A/B/C. The walk is
        /// depth-first, the first match wins, and outer slashes are ignored.
        /// </summary>
        static GameObject FindIn(IEnumerable<GameObject> roots, string path)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject root in roots)
                foreach (Transform t in All(root.transform))
                {
                    if (t.name != parts[parts.Length - 1]) continue;
                    Transform p = t;
                    bool match = true;
                    for (int i = parts.Length - 2; i >= 0 && match; i--) { p = p.parent; match = p != null && p.name == parts[i]; }
                    if (match) return t.gameObject;
                }
            return null;
        }

        static IEnumerable<Transform> All(Transform t)
        {
            yield return t;
            for (int i = 0; i < t.childCount; i++)
                foreach (Transform c in All(t.GetChild(i))) yield return c;
        }

        /// <summary>
        /// Tries the narrowest reading first: "3" is an int, "3.5" or "1e3" a float, "True" a bool,
        /// and "T{a=1}" a game value. Anything else stays text, as does a '{' at index 0, since a
        /// type name must come before it.
        /// </summary>
        static object Arg(string text)
        {
            int i; float f; bool b;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
            if (bool.TryParse(text, out b)) return b;
            return text.EndsWith("}") && text.IndexOf('{') > 0 ? Value(text) : text;
        }

        // TYPE{field=value,...}: a serializable value of the game's, as a script hands it on (an enemy's spawn data).
        static object Value(string text)
        {
            // For "T{a=3,b=1.5}", T is looked up by full name in the game's assembly and an
            // instance is made, even through a non-public constructor. Each name=value pair is
            // then set through Parse. The body is cut at every comma, so a value cannot itself
            // hold one, and a piece without exactly one '=' is skipped.
            int brace = text.IndexOf('{');
            Type type = typeof(GameState).Assembly.GetType(text.Substring(0, brace)) ?? throw new HostError("no type " + text.Substring(0, brace));
            object value = Activator.CreateInstance(type, true);
            foreach (string[] pair in text.Substring(brace + 1, text.Length - brace - 2).Split(',').Select(p => p.Split('=')).Where(p => p.Length == 2))
            {
                FieldInfo f = type.GetField(pair[0].Trim(), Members) ?? throw new HostError(type.Name + " has no field " + pair[0]);
                f.SetValue(value, Parse(pair[1].Trim(), f.FieldType));
            }
            return value;
        }

        // `#TAG`: a blank object with that tag and a trigger collider, made at the other's place for the contact.
        GameObject Other(string name, GameObject near)
        {
            if (!name.StartsWith("#")) return Find(name);
            GameObject go;
            if (tagged.TryGetValue(name, out go) && go && go.activeInHierarchy) return go;  // one taken (gone inactive) is not touched again: a new one comes
            go = new GameObject(name.Substring(1)) { tag = name.Substring(1) };
            // The object is placed once, when it is made; a reused object stays there even if near
            // has moved since.
            go.transform.position = near.transform.position;
            go.AddComponent<SphereCollider>().isTrigger = true;
            // Replaces any earlier entry, so the inactive or destroyed object for this tag is no
            // longer handed out.
            tagged[name] = go;
            return go;
        }

        /// <summary>
        /// spec is PATH or PATH#TAG. The part before the last '/' must already resolve through Find
        /// and becomes the parent, and the rest is the name: "Hud/HudItems/LevelTimer#T" makes
        /// LevelTimer, tagged T, under Hud/HudItems. Every component name is resolved before
        /// anything is made, so an unknown name fails with nothing created.
        /// </summary>
        static void Add(string spec, IEnumerable<string> components)
        {
            string path = spec, tag = null;
            int hash = spec.IndexOf('#');
            if (hash >= 0) { path = spec.Substring(0, hash); tag = spec.Substring(hash + 1); }
            int slash = path.LastIndexOf('/');
            GameObject parent = slash >= 0 ? Find(path.Substring(0, slash)) : null;
            var types = components.Select(c => Scenes.ComponentType(c) ?? throw new HostError("no component " + c)).ToList();
            // The finally keeps EndLoad paired with BeginLoad even when adding a component throws.
            Engine.BeginLoad();
            try
            {
                var go = new GameObject(path.Substring(slash + 1));
                if (tag != null) go.tag = tag;
                if (parent != null) go.transform.SetParent(parent.transform, false);
                foreach (Type t in types) go.AddComponent(t);
                Scenes.FillPlaceholders(go);
            }
            finally { Engine.EndLoad(); }
        }

        /// <summary>
        /// The row form of set: a[0] is not read, a[1] is the path, a[2] is COMPONENT.FIELD and the
        /// rest are value words. Nothing checks the count, so a row shorter than three words throws
        /// an out-of-range exception rather than a HostError.
        /// </summary>
        public static void SetLine(string line)
        {
            List<string> a = Split(line);
            Set(a[1], a[2], a.Skip(3).ToList());
        }

        // A scalar takes the rest of the line; an array takes one item a word ("x,y,z" vectors, quoted paths).
        static void Set(string path, string member, List<string> words)
        {
            GameObject go = Find(path);
            int dot = member.IndexOf('.');
            if (dot < 0) throw new HostError("set needs COMPONENT.FIELD");
            string typeName = member.Substring(0, dot), name = member.Substring(dot + 1);
            // "GameObject" means the object itself; otherwise the first component whose short
            // class name matches, or null when none does.
            object target = typeName == "GameObject" ? (object)go : go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == typeName);
            // else a static value of one of the game's classes, that a level's scripts would have set (PATH: the object that stands for the level)
            Type owner = target != null ? target.GetType() : typeof(GameState).Assembly.GetType(typeName);
            if (owner == null) throw new HostError(path + " has no " + typeName);
            string[] steps = name.Split('.');
            // Each step but the last moves target into a nested value through Into, which may
            // consume a numeric step by advancing i. For "Def.items.2.hp" the steps are items, 2
            // and hp: Into reads items, takes 2 as an index and returns that item, i ends at 1,
            // the loop stops, and hp is the member written.
            for (int i = 0; i < steps.Length - 1; i++) owner = (target = Into(target, steps, ref i)).GetType();
            name = steps[steps.Length - 1];
            // A field comes first; failing that, a writable property, which is how
            // GameObject.active, Behaviour.enabled and Transform.localPosition get set.
            FieldInfo f = owner.GetField(name, Members);
            PropertyInfo p = f == null ? owner.GetProperty(name, Members) : null;
            if (f == null && (p == null || !p.CanWrite)) throw new HostError(typeName + " has no field " + name);
            Type type = f != null ? f.FieldType : p.PropertyType;
            object value;
            // "none" is special only for UnityEngine.Object-typed members; a string member given
            // none gets the text "none".
            if (words.Count == 1 && words[0] == "none" && typeof(Object).IsAssignableFrom(type))
            {
                value = null;  // left empty in the scene: no placeholder comes
                Scenes.LeftEmpty.Add(new KeyValuePair<object, string>(target, name));
            }
            else if (type.IsArray)
            {
                Array array = Array.CreateInstance(type.GetElementType(), words.Count);
                for (int i = 0; i < words.Count; i++) array.SetValue(Parse(words[i], type.GetElementType()), i);
                value = array;
            }
            else value = Parse(string.Join(" ", words), type);
            if (f != null) f.SetValue(target, value); else p.SetValue(target, value);
        }

        // FIELD.FIELD...: a step into a serializable value, made when unset; a number after an array or list field is
        // its item, the array growing to hold it, as the Inspector sets a nested value.
        static object Into(object holder, string[] steps, ref int i)
        {
            FieldInfo f = holder.GetType().GetField(steps[i], Members) ?? throw new HostError(holder.GetType().Name + " has no field " + steps[i]);
            object value = f.GetValue(holder);
            int index;
            // A number counts as an index only when another step follows it; a numeric last step
            // is looked up as a field name.
            if (i + 2 == steps.Length || !int.TryParse(steps[i + 1], out index))
            {
                // An unset value is made with New and stored back before it is returned, so the
                // next step writes into the object the field holds.
                if (value == null) f.SetValue(holder, value = New(f.FieldType));
                return value;
            }
            i++;
            Type e = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
            IList items = (IList)value ?? (f.FieldType.IsArray ? Array.CreateInstance(e, 0) : (IList)Activator.CreateInstance(f.FieldType));
            // An array cannot grow in place: index 3 on a one-item array copies it into a new
            // four-item array, with the old item kept at 0.
            if (items is Array && items.Count <= index) { Array grown = Array.CreateInstance(e, index + 1); ((Array)items).CopyTo(grown, 0); items = grown; }
            while (items.Count <= index) items.Add(null);
            f.SetValue(holder, items);
            // An empty slot is filled once: a Component element becomes a child object named by
            // the field and index, such as hurdles2, made through Part; any other element becomes
            // a New value.
            return items[index] ?? (items[index] = typeof(Component).IsAssignableFrom(e) ? Part(holder, e, steps[i - 1] + index) : New(e));
        }

        // A new serializable value as the engine makes it: its strings "", not null.
        static object New(Type type)
        {
            object value = Activator.CreateInstance(type, true);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (f.FieldType == typeof(string) && f.GetValue(value) == null) f.SetValue(value, "");
            return value;
        }

        // A component item (a level definition's hurdle): a child of the holder's object carrying it, as a prefab holds its parts.
        static Component Part(object holder, Type type, string name)
        {
            // The holder must be a Component. An asset owner gets its part made as an asset and a
            // scene owner gets a scene object, so owner and part are the same kind.
            GameObject owner = ((Component)holder).gameObject, go = Engine.IsAsset(owner) ? Engine.CreateAsset(name) : new GameObject(name);
            go.transform.SetParent(owner.transform, false);
            return go.AddComponent(type);
        }

        static object Parse(string text, Type type)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(bool)) return bool.Parse(text);
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type.IsPrimitive) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
            {
                // Parentheses are optional and the parts are comma-separated: "(1,2)" for a
                // Vector3 gives (1,2,0), three parts for a Color give alpha 1, and a Vector2
                // ignores any parts past the second.
                float[] v = text.Trim('(', ')').Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
                if (type == typeof(Color)) return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f);
                return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
            }
            if (type == typeof(GameObject) || type == typeof(Object)) return Find(text);
            if (typeof(Component).IsAssignableFrom(type))
                return Find(text).GetComponent(type) ?? throw new HostError(text + " has no " + type.Name);
            throw new HostError("can't set a " + type.Name);
        }

        static void List(Transform t, int depth)
        {
            GameObject go = t.gameObject;
            var comps = go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name);
            // Indents two spaces per level. [inactive] reflects the object's own flag, not its
            // parents', and the default tag is left out: "  LevelTimer: TextMesh".
            Console.WriteLine(new string(' ', depth * 2) + go.name + (go.activeSelf ? "" : " [inactive]") + (go.tag != "Untagged" ? " #" + go.tag : "") + ": " + string.Join(", ", comps));
            for (int i = 0; i < t.childCount; i++) List(t.GetChild(i), depth + 1);
        }

        // The object: active, position, its components and their public fields (texts of Text/TextMesh/UILabel).
        static string Show(GameObject go)
        {
            var sb = new StringBuilder();
            // Unlike List, active here is activeInHierarchy, so a child of an inactive parent
            // reads false.
            sb.AppendLine(go.name + " active=" + go.activeInHierarchy + " tag=" + go.tag + " position=" + go.transform.position
                + " rotation=" + go.transform.eulerAngles + " scale=" + go.transform.localScale);
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Transform) continue;
                var values = new List<string>();
                bool script = c is MonoBehaviour && c.GetType().Assembly != typeof(GameObject).Assembly;
                // Walks from the concrete class up to, but not into, the engine's base classes;
                // with DeclaredOnly each member is listed at the class that declares it, so none
                // is printed twice.
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        values.Add(f.Name + "=" + Text(f.GetValue(c)));
                    if (script) continue;
                    foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        if (!p.CanRead || p.GetIndexParameters().Length > 0) continue;
                        Type pt = p.PropertyType;
                        if (!(pt.IsPrimitive || pt.IsEnum || pt == typeof(string) || pt == typeof(Vector3) || pt == typeof(Color))) continue;
                        try { values.Add(p.Name + "=" + Text(p.GetValue(c))); } catch (Exception) { }
                    }
                }
                sb.AppendLine("  " + c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : "") + (values.Count > 0 ? ": " + string.Join(", ", values) : ""));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Strings come quoted and engine objects by name, and a destroyed engine object reads
        /// "null" through its bool test. A list shows at most twelve items, each formatted the same
        /// way, then ", ..." when longer, so a fifteen-item array prints twelve. Floats and doubles
        /// use the invariant culture.
        /// </summary>
        static string Text(object v)
        {
            if (v == null) return "null";
            if (v is string) return "\"" + v + "\"";
            if (v is Object) return (Object)v ? ((Object)v).name : "null";
            if (v is IList && !(v is string)) return "[" + string.Join(", ", ((IList)v).Cast<object>().Take(12).Select(Text)) + (((IList)v).Count > 12 ? ", ..." : "") + "]";
            if (v is float) return ((float)v).ToString(CultureInfo.InvariantCulture);
            if (v is double) return ((double)v).ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}
