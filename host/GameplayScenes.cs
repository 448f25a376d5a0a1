// The host's gameplay scenes: the objects the level scripts look up (see Scenes.cs for the line format).
using System.Collections.Generic;

namespace Host
{
    static class GameplayScenes
    {
        // An escape level: the level definition (Resources) fills it; the scenes the menus load share this build.
        static readonly string[] Escape = {
            "Main Camera#MainCamera: Camera, AudioListener, Follow, CameraSecondOption",
            "CameraPivot#CameraPivot",
            "PlayerPosition#PlayerPosition",
            "PlayerPosition/player_character#Fireman: CharacterController, Rigidbody, Animator, NavMeshAgent, AudioSource, Controller3DExample, AttackAnimationEventReciever, HealthController, StickManEscape, BonusPickup, SneakMode, DisbaleButtonList",
            "PlayerPosition/player_character/PlayerHand#PlayerHand: SphereCollider",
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
            "Hud/HudItems/ToolTray/RodIcon",
            "PlayerPosition/player_character/Hammer",
            "PlayerPosition/player_character/Cutter",
            "PlayerPosition/player_character/Rod",
            "PlayerPosition/player_character/Wrench",
            "Hud/Pause",
            "Hud/Pause/PausePanel: AnimateTweenUsingPositionArray",
            "Hud/Pause/PausePanel/ButtonLayout",
            "Hud/Pause/PausePanel/ButtonLayout/Cancel: Text",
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
            "set Hud HudScript_old.pausePanel_ Hud/Pause/PausePanel",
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
            "set player_character HealthController.characterType PLAYER",
            "set player_character Controller3DExample.playerAnim player_character",
            "set player_character SneakMode.playerAnim player_character",
            "set player_character StickManEscape.playerAnimator player_character",
            "set player_character Controller3DExample.tray Hud/HudItems/ToolTray",
            "set PlayerHand SphereCollider.isTrigger true",
            "set Hud/HudItems/ToolTray TrySelection.Pointer Hud/HudItems/ToolTray/Pointer",
            "set Hud/HudItems/ToolTray TrySelection.Buttons Hud/HudItems/ToolTray/Attack Hud/HudItems/ToolTray/Pull Hud/HudItems/ToolTray/Push Hud/HudItems/ToolTray/Key Hud/HudItems/ToolTray/Rod Hud/HudItems/ToolTray/File Hud/HudItems/ToolTray/Wrench",
            "set Hud/HudItems/ToolTray TrySelection.Weapons player_character/Hammer player_character/Cutter player_character/Rod player_character/Wrench",
            "set Hud/HudItems/ToolTray TrySelection.Weaponicons Hud/HudItems/ToolTray/Attack Hud/HudItems/ToolTray/Pull Hud/HudItems/ToolTray/RodIcon",
            "set EscapeCheckPoint SphereCollider.isTrigger true",
            "set SpawnManager StickManSpawnManager.escapeCheckPoint EscapeCheckPoint",
            "set player_character StickManEscape.EscapeCheckPoint EscapeCheckPoint",
            // the result screen's Retry and Next ask the level's scene of it; the tutorial steers the player
            "SceneSpawnManager: SceneSpawnManager",
            "set Tutorial tutorialScripts.Player player_character",
        };

        // What a level definition (a Resources prefab) holds beyond a blank one: an escape level, whose player start and
        // escape point are the definition's own place.
        public static readonly string[] Resources = {
            "StickManSpawnDef.isEscapeLevel true",
            "StickManSpawnDef.playerPosition",
            "StickManSpawnDef.EscapeCheckPint",
        };

        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            { "DormeEscape", Escape },
            { "GhostTownEscape", Escape },
            { "IslandSurvivalEscape", Escape },
        };
    }
}
