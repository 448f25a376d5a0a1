/*
 * Defines actions that a cutscene runs when an animation event fires. Each derives from
 * CC_EvtActions, keeps a link to its CutsceneController and implements OnAnimEvent. CC_GUI sends
 * StartDialog to a dialog object, CC_LoadLevel turns off the cameras and loads a scene,
 * CC_PlaySpeed sets the global time scale, and CC_Spawn instantiates listed objects. CC_MsgParam
 * bundles optional values to send with a message.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Move to OBDEZA namespace so as to avoid polluting global namespace
/// </summary>
namespace OBDEZA
{
	//Base class for cutscene event actions. Associated with frames.
	abstract public class CC_EvtActions : MonoBehaviour 
	{
	    /// <summary>
	    /// Serialized but hidden, so the controller link is saved with the object while only code
	    /// sets it through CC.
	    /// </summary>
	    [SerializeField][HideInInspector] protected CutsceneController m_CC;	
		
		abstract public void OnAnimEvent();

		public CutsceneController CC
	    {
	        get { return m_CC; }
	        set { m_CC = value; }
	    }
	}

	//CCAction: show a dialog GO when an animation event fires
	//Such as generate GUI box from DialogMgr
	public class CC_GUI : CC_EvtActions
	{
		//Dialog GO that is to be activated
		public GameObject m_DialogGO;

		void Start () {}

		void Update () {}

		public override void OnAnimEvent()
		{
			if (m_DialogGO == null)
			{
				Dbg.LogWarn("CC_GUI.OnAnimEvent: no dialog GO specified: {0}", name);
				return;
			}

			// Passes this action as the argument so the dialog can reach it; SendMessage's default
			// options log an error when no StartDialog receiver exists.
			m_DialogGO.SendMessage("StartDialog", this);
		}
	}
	
	//CCAction: load a level when an animation event fires
	public class CC_LoadLevel : CC_EvtActions 
	{
		//Level to be loaded in level streaming
		public string m_ToLoadLevel;

		void Update () {}

		public override void OnAnimEvent()
		{
			// Camera.allCameras holds only enabled cameras, so each one is switched off before the
			// scene load.
			foreach(Camera camera in Camera.allCameras)
			{
				camera.enabled = false;
			}

			//Load the next level
			Application.LoadLevel(m_ToLoadLevel);
		}
	}
	
	//CCAction: change Time.timeScale when an animation event fires
	public class CC_PlaySpeed : CC_EvtActions
	{
		//Desired play back speed
		public float m_PlaybackSpeed = 1.0f;

		void Update () {}

		public override void OnAnimEvent()
		{
			// Time.timeScale is global and stays set after the cutscene: 0 freezes scaled time,
			// and 0.5 runs it at half speed.
			Time.timeScale = m_PlaybackSpeed;
		}
	}

	//Parameters to be passed in long with SendMessage/AnimationEvent.
	//Messages are sent when animation event fires.
	[System.Serializable]
	public class CC_MsgParam
	{
		public  string m_string = null;
		public  int m_int = 0;
		public  float m_float = 0.0f;
		public  bool m_bool = false;
		public  CCTrPath m_TargetPath = null;
		public  Object m_Object = null;
		/// <summary>
		/// Defaults to not requiring a receiver, so a message that nothing handles is ignored
		/// rather than logged as an error.
		/// </summary>
		public  SendMessageOptions m_RequireReceiver = SendMessageOptions.DontRequireReceiver;
	}
	
	//CCAction: spawn GameObjects when an animation event fires
	public class CC_Spawn : CC_EvtActions 
	{
		public List<CCSpawnData> m_SpawnDataLst;

		void Start () {}

		public override void OnAnimEvent()
		{
			// Requires m_CC to be set; its transform is passed to every entry's Spawn.
			Transform parent = m_CC.transform;
			
			//Spawn/instantiate game objects relative to the cutscene controller
			for (int ii = 0; ii < m_SpawnDataLst.Count; ++ii)
			{
				CCSpawnData data = m_SpawnDataLst[ii];
				
				GameObject inst = data.Spawn(parent);
				Transform tr = inst.transform;

				//Parent to this game object if the spawned object has no parent
				if (tr.parent == null)
				{		   
					// Objects that Spawn left unparented are attached under this action's own
					// object instead.
					Misc.AddChild(transform, inst, false);
				}
			}
		}		
	} //Class CCSpawn
} //namespace OBDEZA
