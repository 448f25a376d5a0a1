// The host's scenes of the other modes (dragons, tank, older shooter, zombies) and cinematics
// (see Scenes.cs for the line format).
using System.Collections.Generic;

namespace Host
{
    static class ModeScenes
    {
        public static readonly Dictionary<string, string[]> Table = new Dictionary<string, string[]>
        {
            // The dragons level (PrincessCinematics loads it): the contract's dragons wait inactive until it picks them;
            // a shot is `send DRAGON GotHit` / `send DRAGON PlayDeathAnim`, an animation event a `send` of its name.
            { "castle medieval env", new[] {
                "Main Camera#MainCamera: Camera, AudioListener, MouseLook",
                "Player#Player",
                "SoundContainer#SoundContainer",
                "SoundContainer/GameplayBG: AudioSource", "SoundContainer/GameplayBGDragon: AudioSource",
                "SoundContainer/DragonScreamFlying: AudioSource", "SoundContainer/DragonDie: AudioSource",
                "SoundContainer/DragonAlerted: AudioSource", "SoundContainer/DragonIdle: AudioSource",
                "SoundContainer/DragonScream: AudioSource", "SoundContainer/DragonClaw: AudioSource",
                "SoundContainer/DragonFire: AudioSource",
                "DragonsScene: DragonsSceneBehaviour, DragonsContractController",
                "GroundDragon: Animator, NavMeshAgent, DragonController",
                "set GroundDragon DragonController.anim GroundDragon",
                "set GroundDragon DragonController.isGrounded true",
                "set GroundDragon Transform.position 0,0,100",
                "FlyStart", "set FlyStart Transform.position -100,40,60",
                "FlyEnd", "set FlyEnd Transform.position 100,40,60",
                "Flight", "Flight/FlyingDragon: Animator, DragonController, SraightFlyer",
                "set Flight/FlyingDragon DragonController.anim Flight/FlyingDragon",
                "set Flight/FlyingDragon SraightFlyer.startPos FlyStart",
                "set Flight/FlyingDragon SraightFlyer.endPos FlyEnd",
                "SpareDragon: Animator, DragonController",
                "set DragonsScene DragonsContractController.dragons[0].prefabs GroundDragon Flight SpareDragon",
                "set DragonsScene DragonsContractController.dragons[0].minSpawn 2",
                "set DragonsScene DragonsContractController.dragons[0].value 500",
                "set GroundDragon GameObject.active false", "set Flight GameObject.active false", "set SpareDragon GameObject.active false",
                "NORRELIATapdaqHandler: NORRELIATapdaqHandler",
                "LevelWinFail: LevelWinFail",
                "LevelWinFail/MenuButton: Text", "LevelWinFail/RetryButton: Text", "LevelWinFail/NextButton: Text",
                "set LevelWinFail LevelWinFail.MenuButton LevelWinFail/MenuButton",
                "set LevelWinFail LevelWinFail.RetryButton LevelWinFail/RetryButton",
                "set LevelWinFail LevelWinFail.NextButton LevelWinFail/NextButton",
                "set LevelWinFail GameObject.active false",
                "set DragonsScene DragonsSceneBehaviour.LevelWinFailPrefab LevelWinFail",
            } },
        };
    }
}
