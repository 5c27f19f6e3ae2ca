/*
 * Holds the scene's sound clips and a static handle to itself, so static methods can play sounds
 * from anywhere. On start it loops background music on an added AudioSource. Each frame it sets
 * the global listener volume from the sound setting. Named effects play either on that shared
 * source or on one-shot objects taken from the Audio pool. Start must run before any static call,
 * because those calls read instance and the shared source.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
    
    /// <summary>
    /// Created by PlayBGM, and Play2D plays every named effect through it, so effects overlap the
    /// music.
    /// </summary>
    private static AudioSource _audio;
    
    //Singleton
	private static AudioManager instance;
    
	[System.Serializable]
	public class AudioClips {
		public AudioClip bgm,
						 garageEnter,
						 garageOut,
						 baseUp,
						 countrySelect,
						 carUpgrade,
						 fly,
						 click,
						 startRace,
						 boost,
						 countDown,
						 nitro,
						 coins,
						 fireworks,
						 swing,
						 win,
						 star1,
						 star2,
						 star3,
						 coins2,
						 gems,
                         respawn,
                         lose,
						 unlock;
	}
	
	public AudioClips audios = new AudioClips();
	
	/// <summary>
	/// Spawned from the Audio pool by Play3D and _Play2D, so it must carry an AudioSource.
	/// </summary>
	public GameObject oneShotPrefab;	
	
	void Start()
	{
		instance = this;
        
        Invoke("PlayBGM", 0);
	}
    
    void PlayBGM()
    {
        _audio = gameObject.AddComponent<AudioSource>();
        if(audios.bgm != null)
        {
            _audio.clip = audios.bgm;
            _audio.loop = true;            
            _audio.Play();
        }
    }

    void Update()
    {
        // AudioListener.volume is global, so turning the setting off also silences the music and
        // pooled one-shots.
        if(GameManager.Progress.SfxOnOff)
            AudioListener.volume = 1f;
        else
            AudioListener.volume = 0;
    }
	
	/// <summary>
	/// Maps the name to a clip, plays it at a world position on a pooled source, and returns the
	/// source to the pool once the clip's length has passed. "Coins" is the only name matched.
	/// </summary>
	public static void Play3D(string _clip, Vector3 position)
	{		
        AudioClip cp = new AudioClip();
		switch (_clip)
		{
		    case "Coins":
			    cp = instance.audios.coins;
			    break;
		}
        if (cp == null) return;
		GameObject oneShot = PoolManager.Pools ["Audio"].Spawn (instance.oneShotPrefab, position, Quaternion.identity);
		AudioSource aud = oneShot.GetComponent<AudioSource> ();
		aud.clip = cp;
		aud.Play ();
		// Delaying the despawn by cp.length keeps the pooled object alive until playback ends; a
		// 1.5 s clip is despawned 1.5 s later.
		PoolManager.Pools["Audio"].Despawn(oneShot, cp.length);
	}
    
    /// <summary>
    /// Same pooled flow as Play3D, but the sound plays at the origin at 0.3 volume through
    /// PlayOneShot. Unlike Play2D it skips the sound-setting check, although the listener volume
    /// still mutes it.
    /// </summary>
    public static void _Play2D(string _clip)
    {
        AudioClip cp = new AudioClip();
        switch (_clip)
        {
            case "Coins":
                cp = instance.audios.coins;
                break;
        }
        
        if (cp == null) return;
        
        GameObject oneShot = PoolManager.Pools["Audio"].Spawn(instance.oneShotPrefab, Vector3.zero, Quaternion.identity);
        AudioSource aud = oneShot.GetComponent<AudioSource>();
        aud.volume = .3f;
        aud.PlayOneShot(cp);        
        PoolManager.Pools["Audio"].Despawn(oneShot, cp.length);
    }
    
    /// <summary>
    /// Returns at once when the sound setting is off; otherwise plays the named clip on the shared
    /// music source. Names must match a case exactly, and an unknown name plays nothing.
    /// </summary>
    public static void Play2D(string clip)
    {
		if(!GameManager.Progress.SfxOnOff)
			return;
		
        switch (clip)
        {
            case "GarageEnter":
                _audio.PlayOneShot(instance.audios.garageEnter);
                break;
            case "GarageOut":
                _audio.PlayOneShot(instance.audios.garageOut);
                break;
            case "BaseUp":
                _audio.PlayOneShot(instance.audios.baseUp);
                break;
            case "CountrySelect":
                _audio.PlayOneShot(instance.audios.countrySelect);
                break;
            case "CarUpgrade":
                _audio.PlayOneShot(instance.audios.carUpgrade);
                break;
            case "Fly":
                _audio.PlayOneShot(instance.audios.fly);
                break;
            case "Click":
                _audio.PlayOneShot(instance.audios.click); 
                break;
            case "StartRace":
                _audio.PlayOneShot(instance.audios.startRace);
                break;
            case "Boost":
                _audio.PlayOneShot(instance.audios.boost);
                break;
            case "CountDown":
                _audio.PlayOneShot(instance.audios.countDown); 
                break;
            case "Nitro":
                _audio.PlayOneShot(instance.audios.nitro);
                break;
            case "Coins":
                _audio.PlayOneShot(instance.audios.coins); 
                break;
            case "Fireworks":
                _audio.PlayOneShot(instance.audios.fireworks); 
                break;
            case "Swing":
                _audio.PlayOneShot(instance.audios.swing); 
                break;
            case "Win":
                _audio.PlayOneShot(instance.audios.win); 
                break;
            case "Star1":
                _audio.PlayOneShot(instance.audios.star1); 
                break;
            case "Star2":
                _audio.PlayOneShot(instance.audios.star2); 
                break;
            case "Star3":
                _audio.PlayOneShot(instance.audios.star3); 
                break;
            case "Coins2":
                _audio.PlayOneShot(instance.audios.coins2); 
                break;
            case "Gems":
                _audio.PlayOneShot(instance.audios.gems); 
                break;
            case "Respawn":
                _audio.PlayOneShot(instance.audios.respawn);
                break;
			case "Lose":
                _audio.PlayOneShot(instance.audios.lose);
                break;
			case "Unlock":
                _audio.PlayOneShot(instance.audios.unlock);
                break;
        }
    }
}
