// Stand-in for the engine (UnityEngine): 3D text, terrain data and gizmos as plain holders (nothing is drawn)
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
        public int fontSize;
    }

    public sealed class Terrain : Behaviour
    {
        public TerrainData terrainData = new TerrainData();
    }

    // a blank terrain: one texture layer covers it all
    public sealed class TerrainData : Object
    {
        public Vector3 size = new Vector3(500f, 600f, 500f);
        public int alphamapWidth = 512;
        public int alphamapHeight = 512;
        public SplatPrototype[] splatPrototypes = { new SplatPrototype() };

        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            var maps = new float[height, width, splatPrototypes.Length];
            if (splatPrototypes.Length > 0)
                for (int i = 0; i < height; i++)
                    for (int j = 0; j < width; j++) maps[i, j, 0] = 1f;
            return maps;
        }
    }

    public sealed class SplatPrototype
    {
        public Texture2D texture = new Texture2D();
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
