/*
 * Central audio player: callers name a sound from the Sound enum, and Play or StopSound routes it
 * to the matching AudioSource assigned in the Inspector. GetInstance finds the object the first
 * time it is needed and caches it in INSTANCE, and Start marks the object to survive scene loads.
 * Thunder picks one of three sources at random. Several longer sounds start only when they are not
 * already playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	
	/// <summary>
	/// Explicit numbers keep each name's integer value fixed even if entries are reordered or new
	/// ones are inserted.
	/// </summary>
	public enum Sound{
		RAIN = 0,
		THUNDER = 1,
		MENU_BG = 2,
		COMPLETE = 3,
		BG_MUSIC2 = 4,
		SILLYLAUGH = 5,
		COIN = 6,
		PANIC = 7,
		ZOOMON = 8,
		ZOOMIN = 9,
		ZOOMOFF = 10,
		HITIMPACT = 11,
		PARTSSCATTER = 12,
        ButtonPress = 13,
        FireSound = 14,
        CROWDCHEER = 15,
        HOVERSTART = 16,
        HOVER = 17,
        HOVERSTOP = 18,
        CHECKPOINT = 19,
    }
	
	/// <summary>
	/// This field is set only inside GetInstance, so reading it directly before any GetInstance
	/// call can give null.
	/// </summary>
	public static SoundManager INSTANCE;
	
	public AudioSource Rain;
	public AudioSource Thunder1;
	public AudioSource Thunder2;
	public AudioSource Thunder3;
    public AudioSource MenusBG;
    public AudioSource BGMusic2;
    public AudioSource Complete;
    public AudioSource SillyLaugh;
    public AudioSource coin;
    public AudioSource CrowdPanic;
    public AudioSource ZoomOn;
    public AudioSource ZoomIn;
    public AudioSource ZoomOff;
    public AudioSource HitImpact;
    public AudioSource PartsScatter;
    public AudioSource typeSound;
    public AudioSource ButtonPress;
    public AudioSource FireSound;
    public AudioSource CrowdCheer;
    public AudioSource HoverStart;
    public AudioSource Hover;
    public AudioSource HoverStop;
    public AudioSource CheckPoint;
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <returns>The instance.</returns>
    public static SoundManager GetInstance(){

		if (INSTANCE == null) {
			// FindObjectOfType searches all loaded objects, which is comparatively slow, so the
			// result is cached. If no SoundManager exists it returns null, and the next call
			// searches again.
			INSTANCE = FindObjectOfType<SoundManager>();
		}
		
		return INSTANCE;
	}
	
	void Start ()
	{
		// Without this, the manager and its AudioSources would be destroyed when a new scene
		// loads.
		DontDestroyOnLoad (gameObject);
	}
	
	/// <summary>
	/// Play the specified sound.
	/// </summary>
	/// <param name="sound">Sound.</param>
	public void Play(Sound sound)
    {
		if (sound == Sound.RAIN) {
			Rain.Play ();
		}else if (sound == Sound.THUNDER) {
            // Random.Range with ints excludes the upper bound, so it gives 1 to 9. Each remainder
            // of 3 occurs three times (0 for 3, 6, 9; 1 for 1, 4, 7; 2 for 2, 5, 8), so each
            // thunder source is chosen one time in three.
            int ran = Random.Range(1, 10);
			if (ran % 3 == 0) {
				Thunder1.Play();
			}else if(ran % 3 == 1){
				Thunder2.Play();
			}else if(ran % 3 == 2){
				Thunder3.Play();
			}
		}else if (sound == Sound.MENU_BG) {
			// The isPlaying guard lets repeated calls leave a running sound alone instead of
			// restarting it. The same guard applies to the second music track, complete, laugh,
			// coin, panic and the three zoom sounds.
			if(!MenusBG.isPlaying)
				MenusBG.Play ();
		}
		else if (sound == Sound.BG_MUSIC2) {
			if(!BGMusic2.isPlaying)
				BGMusic2.Play ();
		}
		else if (sound == Sound.COMPLETE) {
			if(!Complete.isPlaying)
				Complete.Play ();
		}else if (sound == Sound.SILLYLAUGH) {
			if(!SillyLaugh.isPlaying)
				SillyLaugh.Play ();
		}else if (sound == Sound.COIN) {
			if(!coin.isPlaying)
				coin.Play ();
		}else if (sound == Sound.PANIC) {
				if(!CrowdPanic.isPlaying)
					CrowdPanic.Play();
		}else if (sound == Sound.ZOOMON) {
				if(!ZoomOn.isPlaying)
					ZoomOn.Play();
		}else if (sound == Sound.ZOOMIN) {
				if(!ZoomIn.isPlaying)
					ZoomIn.Play();
		}else if (sound == Sound.ZOOMOFF) {
				if(!ZoomOff.isPlaying)
					ZoomOff.Play();
		}
		else if (sound == Sound.HITIMPACT) {
			// From here on there is no guard, so calling Play while one of these sounds is running
			// restarts it from the beginning.
			HitImpact.Play();
		}
		else if (sound == Sound.PARTSSCATTER) {
			PartsScatter.Play();
		} else if (sound == Sound.ButtonPress) {
            ButtonPress.Play();
        } else if (sound == Sound.FireSound) {
            FireSound.Play();
        } else if (sound == Sound.CROWDCHEER) {
            CrowdCheer.Play();
        } else if (sound == Sound.HOVERSTART)
        {
            HoverStart.Play();
        }
        else if (sound == Sound.HOVER)
        {
            Hover.Play();
        }
        else if (sound == Sound.HOVERSTOP)
        {
            HoverStop.Play();
        }
        else if (sound == Sound.CHECKPOINT)
        {
            CheckPoint.Play();
        }
        
    }

    public void StopSound(Sound sound)
    {
        if (sound == Sound.RAIN)
        {
            Rain.Stop();
        }
        else if (sound == Sound.THUNDER)
        {
            int ran = Random.Range(1, 10);
            if (ran % 3 == 0)
            {
                Thunder1.Stop();
            }
            else if (ran % 3 == 1)
            {
                Thunder2.Stop();
            }
            else if (ran % 3 == 2)
            {
                Thunder3.Stop();
            }
        }
        else if (sound == Sound.MENU_BG)
        {
            MenusBG.Stop();
        }
        else if (sound == Sound.COMPLETE)
        {
            Complete.Stop();
        }
        else if (sound == Sound.BG_MUSIC2)
        {
            BGMusic2.Stop();
        }
        else if (sound == Sound.SILLYLAUGH)
        {
            SillyLaugh.Stop();
        }
        else if (sound == Sound.COIN)
        {
            coin.Stop();
        }
        else if (sound == Sound.PANIC)
        {
            CrowdPanic.Stop();
        }
        else if (sound == Sound.ZOOMON)
        {
            ZoomOn.Stop();
        }
        else if (sound == Sound.ZOOMIN)
        {
            ZoomIn.Stop();
        }
        else if (sound == Sound.ZOOMOFF)
        {
            ZoomOff.Stop();
        }
        else if (sound == Sound.CROWDCHEER)
        {
            CrowdCheer.Stop();
        }
        else if (sound == Sound.HOVERSTART)
        {
            HoverStart.Stop();
        }
        else if (sound == Sound.HOVER)
        {
            Hover.Stop();
        }
        else if (sound == Sound.HOVERSTOP)
        {
            HoverStop.Stop();
        }
        else if (sound == Sound.CHECKPOINT)
        {
            CheckPoint.Stop();
        }

    }

    public void StopAllSounds()
    {
        // Stops each listed source directly, whether or not it is playing; calling Stop on an idle
        // AudioSource has no effect.
        Rain.Stop();
        Thunder1.Stop();
        Thunder2.Stop();
        Thunder3.Stop();
        MenusBG.Stop();
        Complete.Stop();
        BGMusic2.Stop();
        SillyLaugh.Stop();
        coin.Stop();
        CrowdPanic.Stop();
        ZoomOn.Stop();
        ZoomIn.Stop();
        ZoomOff.Stop();
        ButtonPress.Stop();
        CrowdCheer.Stop();
        CheckPoint.Stop();
    }
}
