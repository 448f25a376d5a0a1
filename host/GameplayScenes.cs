// The host's gameplay scenes: the objects the level scripts look up (see Scenes.cs for the line format).
using System.Collections.Generic;
using System.Linq;

namespace Host
{
    /// <summary>
    /// Holds the rows that build each gameplay scene, one string per object or setting. "PATH#TAG:
    /// Component, ..." makes an object, with PATH and TAG divided at '#' as Commands.Add divides
    /// them, and rows starting with "asset" use the same form. "set PATH COMPONENT.FIELD VALUE..."
    /// has the word layout Commands.SetLine reads. Words are split like a command line, so a name
    /// with a space is quoted, as "Main Camera" is. An array member takes one item per word, and
    /// "none" leaves an object-typed member empty.
    /// </summary>
    static class GameplayScenes
    {
        // An escape level: the level definition (Resources) fills it; the scenes the menus load share this build.
        static readonly string[] Escape = {
            "Main Camera#MainCamera: Camera, AudioListener, Follow, CameraSecondOption",
            "CameraPivot#CameraPivot",
            "PlayerPosition#PlayerPosition",
            "PlayerPosition/player_character#Fireman: CharacterController, Rigidbody, Animator, NavMeshAgent, AudioSource, Controller3DExample, AttackAnimationEventReciever, HealthController, StickManEscape, BonusPickup, SneakMode, DisbaleButtonList, GunFire, PlayerFiring, FlameThrow, BasketThrow, StealStudentMobile, GirlFriendFlower",
            "PlayerPosition/player_character/PlayerHand#PlayerHand: SphereCollider",
            "PlayerPosition/player_character/Hammer",
            "PlayerPosition/player_character/Cutter",
            "PlayerPosition/player_character/Rod",
            "PlayerPosition/player_character/Wrench",
            "Hud#Hud: HudScript, HudScript_old",
            "Hud/HudItems",
            "Hud/HudItems/LevelTimer: TextMesh",
            "Hud/HudItems/ClimbButton",
            "Hud/HudItems/ClimbDownButton",
            "Hud/HudItems/ToolTray: TrySelection",
            "Hud/HudItems/ToolTray/Pointer",
            "Hud/HudItems/ToolTray/Attack",
            "Hud/HudItems/ToolTray/Pull",
            "Hud/HudItems/ToolTray/Push",
            "Hud/HudItems/ToolTray/Key",
            "Hud/HudItems/ToolTray/Rod",
            "Hud/HudItems/ToolTray/File",
            "Hud/HudItems/ToolTray/Wrench",
            "Hud/HudItems/ToolTray/HammerIcon",
            "Hud/HudItems/ToolTray/FileIcon",
            "Hud/HudItems/ToolTray/RodIcon",
            "Hud/Pause",
            "Hud/Pause/PausePanel: AnimateTweenUsingPositionArray",
            "Hud/Pause/PausePanel/ButtonLayout",
            "Hud/Pause/PausePanel/ButtonLayout/Cancel: Text",
            "Hud/PauseScreen: AnimateTweenUsingPositionArray",
            "BeginScreen: BeginScreen, AnimateTweenUsingPositionArray",
            "BeginScreen/MissionTitle: Text",
            "BeginScreen/Objective: Text",
            "SpawnManager#SpawnManager: StickManSpawnManager",
            "KillBonusManager#KillBonusManager: KillBonusManager",
            "Tutorial#CameraTutorial: tutorialScripts",
            "InteriorOnOff: InteriorOnOff",
            "HintSerializer#HintSerializer: HintsSerialActivation",
            "SoundContainer#SoundContainer",
            "PullPushSound#PullPushSound: AudioSource",
            "BackGroundMusic#BackGroundMusic: AudioSource, BgMusic",
            "LevelWinFail: LevelWinFail, AnimateTweenUsingPositionArray",
            "LevelWinFail/MenuButton",
            "LevelWinFail/MenuButton/Text: Text",
            "LevelWinFail/RetryButton",
            "LevelWinFail/RetryButton/Text: Text",
            "LevelWinFail/NextButton",
            "LevelWinFail/NextButton/Text: Text",
            "NORRELIATapdaqHandler: NORRELIATapdaqHandler",
            "EscapeCheckPoint#EscapeCheckPoint: SphereCollider, EnableEscapeCheckPointType",
            "LeaderBoardManager: LeaderBoardManager",
            // the Menu's manager as a level started without the Menu finds it: there, its menu not running and its screens
            // outside the level (from the Menu, the one the Menu kept stays and this one goes)
            "MenuManager: MainMenuManager",
            "asset MenuStore: NewStoreScript",
            "asset MenuScreen: AnimateTweenUsingPositionArray",
            "set MenuManager MainMenuManager.enabled false",
            "set MenuManager MainMenuManager.StoreMenu MenuStore",
            "set MenuManager MainMenuManager.RateUs MenuScreen",
            "set MenuManager MainMenuManager.LevelUp MenuScreen",
            "set Hud HudScript.beginScreen BeginScreen",
            "set Hud HudScript.missionTitle BeginScreen/MissionTitle",
            "set Hud HudScript.Objective BeginScreen/Objective",
            "set Hud HudScript.hudItems Hud/HudItems",
            "set Hud HudScript_old.hudItems Hud/HudItems",
            "set BeginScreen BeginScreen.HudItems Hud/HudItems",
            "set Hud/HudItems GameObject.active false",
            "set Hud HudScript_old.timerText Hud/HudItems/LevelTimer",
            "set Hud HudScript.pausePanel Hud/Pause/PausePanel",
            // the older HUD's pause panel slides in and out (HudScript's is switched on and off)
            "set Hud HudScript_old.pausePanel_ Hud/PauseScreen",
            "set Hud/PauseScreen AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-720,0", "set Hud/PauseScreen Transform.localPosition 0,-720,0",
            "set Hud HudScript_old.MissionScreen BeginScreen",
            "set Hud/Pause/PausePanel GameObject.active false",
            "set BeginScreen AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-720,0",
            "set Hud HudScript.levelFailComplete LevelWinFail",
            "set Hud HudScript_old.levelFailComplete LevelWinFail",
            "set LevelWinFail LevelWinFail.MenuButton LevelWinFail/MenuButton",
            "set LevelWinFail LevelWinFail.RetryButton LevelWinFail/RetryButton",
            "set LevelWinFail LevelWinFail.NextButton LevelWinFail/NextButton",
            "set LevelWinFail LevelWinFail.HudItems Hud/HudItems",
            "set LevelWinFail LevelWinFail.MainScreen LevelWinFail",
            "set LevelWinFail LevelWinFail.BottomArea LevelWinFail",
            "set LevelWinFail GameObject.active false",
            "set Hud HudScript_old.player player_character",
            // levels 6 and 8 open on a look at their enemies (the view named by the level), then the camera goes back
            "EnemyViews", "EnemyViews/6", "EnemyViews/8", "CamReset",
            "set Hud HudScript_old.cam \"Main Camera\"", "set Hud HudScript_old.showEnemyLevels EnemyViews/6 EnemyViews/8",
            "set Hud HudScript_old.camReset CamReset",
            "set player_character HealthController.characterType PLAYER",
            "set player_character Controller3DExample.playerAnim player_character",
            "set player_character SneakMode.playerAnim player_character",
            "set player_character StickManEscape.playerAnimator player_character",
            "set player_character Controller3DExample.tray Hud/HudItems/ToolTray",
            "set PlayerHand SphereCollider.isTrigger true",
            "set Hud/HudItems/ToolTray TrySelection.Pointer Hud/HudItems/ToolTray/Pointer",
            "set Hud/HudItems/ToolTray TrySelection.Buttons Hud/HudItems/ToolTray/Attack Hud/HudItems/ToolTray/Pull Hud/HudItems/ToolTray/Push Hud/HudItems/ToolTray/Key Hud/HudItems/ToolTray/Rod Hud/HudItems/ToolTray/File Hud/HudItems/ToolTray/Wrench",
            "set Hud/HudItems/ToolTray TrySelection.Weapons player_character/Hammer player_character/Cutter player_character/Rod player_character/Wrench",
            "set Hud/HudItems/ToolTray TrySelection.Weaponicons Hud/HudItems/ToolTray/HammerIcon Hud/HudItems/ToolTray/FileIcon Hud/HudItems/ToolTray/RodIcon",
            "set EscapeCheckPoint SphereCollider.isTrigger true",
            "set SpawnManager StickManSpawnManager.escapeCheckPoint EscapeCheckPoint",
            "set player_character StickManEscape.EscapeCheckPoint EscapeCheckPoint",
            // combat: the player's weapons and hand props (fist and leg hit by collision, the others are triggers), the gun
            // and flame thrower off until a level turns them on, the sounds found by tag, and the drops of a killed enemy
            "PlayerPosition/player_character/Fist: WeaponCollisionCheck, SphereCollider",
            "PlayerPosition/player_character/Leg: WeaponCollisionCheck, SphereCollider",
            "PlayerPosition/player_character/Axe: WeaponCollisionCheck, BoxCollider",
            "PlayerPosition/player_character/SuperMove: WeaponCollisionCheck, SphereCollider",
            "PlayerPosition/player_character/KillRange: KillEnemyRange, SphereCollider",
            "PlayerPosition/player_character/Extinguisher",
            "PlayerPosition/player_character/Extinguisher/Spray#waterSpray: ParticleSystem, SphereCollider, WaterController",
            "PlayerPosition/player_character/Hose",
            "PlayerPosition/player_character/Hose/Spray#waterSpray: ParticleSystem, SphereCollider, WaterController",
            "PlayerPosition/player_character/CandyStick",
            "PlayerPosition/player_character/Staff",
            "PlayerPosition/player_character/Flame: FlameThrower, ParticleSystem, SphereCollider",
            "PlayerPosition/player_character/GunPoint: PlayerShooting",
            "GunSound#GunSound: AudioSource",
            "ReloadSound#ReloadSound: AudioSource",
            "CriticalShotSound#CriticalShot: AudioSource",
            "asset Gift: Bonus, FruitEnergy, SphereCollider",
            "asset CashBonus: Bonus, FruitEnergy, SphereCollider",
            "asset HealthBonus: Bonus, FruitEnergy, SphereCollider",
            "asset TimeBonus: Bonus, FruitEnergy, SphereCollider",
            "set player_character Controller3DExample.weapons Fist",
            "set player_character AttackAnimationEventReciever.punch2Weapon Fist",
            "set player_character AttackAnimationEventReciever.LegWeapon Leg",
            "set player_character AttackAnimationEventReciever.Axe Axe",
            "set player_character AttackAnimationEventReciever.SuperMoveObject SuperMove",
            "set player_character AttackAnimationEventReciever.playerHandComponents Extinguisher Hose player_character/Hammer CandyStick Fist Staff",
            "set KillRange KillEnemyRange.player player_character", "set KillRange KillEnemyRange.EnemyInKillRange none",
            "set player_character GunFire.enabled false",
            "set player_character PlayerFiring.enabled false",
            "set player_character FlameThrow._FlameThrower Flame",
            "set Flame FlameThrower.Flame Flame",
            "set Axe GameObject.active false",
            "set SuperMove GameObject.active false",
            "set KillBonusManager KillBonusManager.gift1 Gift",
            "set KillBonusManager KillBonusManager.gift2 Gift",
            "set KillBonusManager KillBonusManager.gift3 Gift",
            "set KillBonusManager KillBonusManager.cashBonus CashBonus",
            "set KillBonusManager KillBonusManager.healthBonus HealthBonus",
            "set KillBonusManager KillBonusManager.TimeBonus TimeBonus",
            "set CashBonus Bonus.bonusType CASH",
            "set HealthBonus Bonus.bonusType HEALTH",
            "set Axe BoxCollider.isTrigger true",
            "set SuperMove SphereCollider.isTrigger true",
            "set KillRange SphereCollider.isTrigger true",
            "set Extinguisher/Spray SphereCollider.isTrigger true",
            "set Hose/Spray SphereCollider.isTrigger true",
            "set Gift SphereCollider.isTrigger true",
            "set CashBonus SphereCollider.isTrigger true",
            "set HealthBonus SphereCollider.isTrigger true",
            "set TimeBonus SphereCollider.isTrigger true",
            // doors, hazards, pickups and objectives: the player's chest (a carried girl's seat), the sounds their scripts
            // find by tag, and the hurdle prefabs that a level definition's hurdle data places by id
            // (StickManSpawnManager.hurdlesPrefabs 0-7; id 4 has no setup)
            "PlayerPosition/player_character/Chest: Chest",
            "FileCutSound#FileCutSound: AudioSource",
            "WallBreakSound#WallBreakSound: AudioSource",
            "LockBreakSound#LockBreakSound: AudioSource, AudioSource",
            "VaultSound#VaultSound: AudioSource",
            "WrongPassword#WrongPassword: AudioSource",
            "CorrectPassword#CorrectPassword: AudioSource",
            "FadeSound#FadeSound: AudioSource",
            "asset FireHurdle: ParticleSystem, SphereCollider, fire_collision",
            "asset FireHurdle/Sparkles: ParticleSystem",
            "asset FireHurdle/Glow: ParticleSystem",
            "asset SpikeTiles: BoxCollider, spike_tiles",
            "asset SpikeBall: SphereCollider, pendulum_oscilation",
            "asset DragonHead: BoxCollider, dragon_head",
            "asset Hurdle",
            "asset MovingTile: BoxCollider, TileMovement",
            "asset DropTile: BoxCollider, Rigidbody, TileMovement, drop_tiles",
            "set FireHurdle fire_collision.sparkles FireHurdle/Sparkles",
            "set FireHurdle fire_collision.Glow FireHurdle/Glow",
            "set SpawnManager StickManSpawnManager.hurdlesPrefabs FireHurdle SpikeTiles SpikeBall DragonHead Hurdle MovingTile SpikeBall DropTile",
            "set FireHurdle SphereCollider.isTrigger true",
            "set SpikeTiles BoxCollider.isTrigger true",
            "set SpikeBall SphereCollider.isTrigger true",
            "set DragonHead BoxCollider.isTrigger true",
            "set DropTile BoxCollider.isTrigger true",
            // the invisible laser that a level definition's markers place (StickManSpawnManager.InvisibleLaserFence)
            "asset InvisibleLaser: MeshRenderer, BoxCollider, DoneLaserBlinking",
            "set InvisibleLaser BoxCollider.isTrigger true", "set SpawnManager StickManSpawnManager.InvisibleLaserFence InvisibleLaser",
            // the result screen's Retry and Next ask the level's scene of it; the tutorial steers the player
            "SceneSpawnManager: SceneSpawnManager",
            "set Tutorial tutorialScripts.Player player_character",
        };

        // The level with its result screen's leaderboard and its survival waves. In survival the level's spawner starts the
        // waves of the older spawner, which each level holds switched off, with the waves' spawn points and enemy.
        static readonly string[] EscapeLevel = Escape.Concat(LeaderBoardRows()).Concat(new[] {
            "SurvivalWaves: EnemySpawnManager",
            "asset SurvivalLevel: LevelSpawnDef", "asset SurvivalSpawn1: LevelPositionData", "asset SurvivalSpawn2: LevelPositionData",
            "set SurvivalSpawn1 Transform.position 0,0,20", "set SurvivalSpawn2 Transform.position 20,0,0",
            "asset SurvivalGuard#EnemyTank: AIController, HealthController, EnemiesType, EnemyPetrol, EnemyController, NavMeshAgent, Animator, AudioSource, AttackAnimationEventReciever, bloodSpillScript, CapsuleCollider",
            "asset SurvivalGuard/Eyes", "asset SurvivalGuard/Sky001", "asset SurvivalGuard/tutorialCollider", "asset SurvivalGuard/Gun: BoxCollider",
            "asset SurvivalGuard/Sight: enemySightDetection, tk2dSprite, SphereCollider", "asset SurvivalGuard/Sword: WeaponCollisionCheck, BoxCollider",
            "set SurvivalGuard AIController.Anim SurvivalGuard", "set SurvivalGuard AIController.enemyType SurvivalGuard",
            "set SurvivalGuard AIController.RayCastPositions SurvivalGuard/Eyes", "set SurvivalGuard AIController.lineofsight SurvivalGuard/Sight",
            "set SurvivalGuard/Sight enemySightDetection.petrol SurvivalGuard", "set SurvivalGuard HealthController.gun SurvivalGuard/Gun",
            "set SurvivalGuard AttackAnimationEventReciever.isPlayer false", "set SurvivalGuard AttackAnimationEventReciever.weapon SurvivalGuard/Sword",
            "set SurvivalGuard AttackAnimationEventReciever.LegWeapon SurvivalGuard/Sword", "set SurvivalGuard/Sight SphereCollider.isTrigger true",
            "set SurvivalWaves EnemySpawnManager.enabled false", "set SurvivalWaves EnemySpawnManager.def SurvivalLevel",
            "set SurvivalLevel LevelSpawnDef.positions SurvivalSpawn1 SurvivalSpawn2", "set SurvivalWaves EnemySpawnManager.enemyPrefabs SurvivalGuard",
            "set SurvivalWaves EnemySpawnManager.survival_mode_started true",
            // the guard, a swordsman, is also the prefab a level definition's positions place by id (StickManSpawnManager.enemyPrefabs 0)
            "set SurvivalGuard AIController.type sword", "set SpawnManager StickManSpawnManager.enemyPrefabs SurvivalGuard",
        }).ToArray();

        /// <summary>
        /// Yields the leaderboard's rows lazily. They are read once, when EscapeLevel's ToArray
        /// runs during type initialization, so the list is fixed from then on. Every object row
        /// comes before the set rows that name it. Paths are given by their last names only, such
        /// as "LeaderBoardBody" or "Row1"; Commands.Find matches a path by its end, so these reach
        /// the full LevelWinFail/LeaderBoardBody/... objects.
        /// </summary>
        static IEnumerable<string> LeaderBoardRows()
        {
            // The body goes under LevelWinFail, whose own row is in Escape. Concat places Escape
            // ahead of these rows, so the parent is listed before the body.
            yield return "LevelWinFail/LeaderBoardBody: LeaderBoardData";
            // Five passes give Row1 to Row5, matching the five names in the dataRows row below;
            // changing the bound means changing that list too.
            for (int n = 1; n <= 5; n++)
            {
                // For n = 2 this is "Row2", the name used both for the row object and as the
                // prefix of its children.
                string row = "Row" + n;
                // For n = 2 the row reads "LeaderBoardBody/Row2: RankData", which makes Row2 under
                // the body, carrying the component that the set rows below fill.
                yield return "LeaderBoardBody/" + row + ": RankData";
                // Three Text children per row. For n = 2 the row is "Row2/Row2rankText: Text", and
                // likewise nameText and scoreText. The row prefix makes each child's name occur
                // once across all five rows; with shared bare names, Find, which returns the first
                // depth-first match, would land on Row1's.
                foreach (string part in new[] { "rankText", "nameText", "scoreText" }) yield return row + "/" + row + part + ": Text";
                // The highlight object carries no components; RankData refers to it only as an
                // object, for n = 2 as Row2/Row2playerHighlight.
                yield return row + "/" + row + "playerHighlight";
                // Links each RankData field to its own child. For n = 2: "set Row2
                // RankData.nameText Row2/Row2nameText". Commands.Parse resolves the value by the
                // field's type, the object itself for a GameObject field and its component for a
                // component field, so one path serves either kind. These rows follow the object
                // rows above because their values name those objects.
                foreach (string part in new[] { "rankText", "nameText", "scoreText", "playerHighlight" })
                    yield return "set " + row + " RankData." + part + " " + row + "/" + row + part;
            }
            // Five words give a five-item array in rank order, Row1 first, each item resolved by
            // Find. The list must match the rows the loop made.
            yield return "set LeaderBoardBody LeaderBoardData.dataRows Row1 Row2 Row3 Row4 Row5";
            // LBData and LeaderBoardBody both get the same body object, each resolved to whatever
            // its own field's type asks for.
            yield return "set LevelWinFail LevelWinFail.LBData LeaderBoardBody";
            // The last leaderboard row; EscapeLevel's survival rows follow it in the combined
            // list.
            yield return "set LevelWinFail LevelWinFail.LeaderBoardBody LeaderBoardBody";
        }

        // Riot (hintMode, which the riot menus load): an escape level whose hints are taken in series. The scene holds its hints
        // (three on, and a spare place off, which ends the series), the arrow on the player that points the way to the current
        // hint and then to the escape point, and the hint dialog with its panel.
        static readonly string[] Riot = EscapeLevel.Concat(new[] {
            "Hint1#Hint: HintDesc, SphereCollider", "Hint2#Hint: HintDesc, SphereCollider", "Hint3#Hint: HintDesc, SphereCollider",
            "Hint4#Hint: HintDesc, SphereCollider",
            "set Hint1 SphereCollider.isTrigger true", "set Hint2 SphereCollider.isTrigger true", "set Hint3 SphereCollider.isTrigger true",
            "set Hint4 SphereCollider.isTrigger true",
            "set Hint1 HintDesc.IsAcTive true", "set Hint2 HintDesc.IsAcTive true", "set Hint3 HintDesc.IsAcTive true",
            "set Hint1 Transform.position 0,0,10", "set Hint2 Transform.position 10,0,10", "set Hint3 Transform.position 10,0,0",
            "set HintSerializer HintsSerialActivation.Hints Hint1 Hint2 Hint3 Hint4",
            "set SpawnManager StickManSpawnManager.PopUpDes Hint1 Hint2 Hint3 Hint4",
            "player_character/GuidingArrow: MeshRenderer, NewGuidingArrow",
            "set GuidingArrow NewGuidingArrow.agent player_character", "set GuidingArrow NewGuidingArrow.player player_character",
            "set GuidingArrow NewGuidingArrow.HintsPos HintSerializer", "set GuidingArrow NewGuidingArrow.arrowSprite GuidingArrow",
            "set player_character StickManEscape.guidingArrow GuidingArrow", "set SpawnManager StickManSpawnManager.guidingArrow GuidingArrow",
            "EquipPanel: AnimateTweenUsingPositionArray", "EquipPanel/HintDialog: ShowHintDailog",
            "set EquipPanel AnimateTweenUsingPositionArray.positionTarget 0,0,0 0,-720,0", "set EquipPanel Transform.localPosition 0,-720,0",
            "set HintDialog ShowHintDailog.EquipPanel EquipPanel", "set player_character StickManEscape.EquipPanel EquipPanel",
        }).ToArray();

        // What a level definition (a Resources prefab) holds beyond a blank one: an escape level, whose player start and
        // escape point are the definition's own place.
        public static readonly string[] Resources = {
            "StickManSpawnDef.isEscapeLevel true",
            "StickManSpawnDef.playerPosition",
            "StickManSpawnDef.EscapeCheckPint",
        };

        /// <summary>
        /// Maps a scene name to its rows. The three escape scenes share the one EscapeLevel array
        /// object, and hintMode gets Riot, which is EscapeLevel followed by its hint rows. Keys use
        /// the default ordinal comparer, so a scene name must match exactly, case included. Static
        /// fields are initialized in textual order, Escape, then EscapeLevel, then Riot, then this
        /// table; moving a declaration above one it reads would hand Concat or the table a null and
        /// fail the type's initialization.
        /// </summary>
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            { "DormeEscape", EscapeLevel },
            { "GhostTownEscape", EscapeLevel },
            { "IslandSurvivalEscape", EscapeLevel },
            { "hintMode", Riot },
        };
    }
}
