using UnityEngine;

/// <summary>
/// The scene's event hub: buttons, triggers and missions raise these and others listen. One lives
/// in each scene and must wake before the scripts that subscribe in their Awake or OnEnable. The
/// members are public delegate fields, not C# events, because other classes raise them; each
/// starts as an empty delegate, so raising one that nothing listens to does nothing.
/// </summary>
public class Events : MonoBehaviour
{
    public static Events _Instance;

    public delegate void VoidDelegate();
    public delegate void EnemyDestroy();
    public delegate void Speed2xDelegate();
    public delegate void BoolDelegate(bool value);
    public delegate void SpriteDelegate(Sprite sprite);
    public delegate void GameObjectDelegate(GameObject target);
    public delegate void TransformDelegate(Transform target);

    // Missions
    public VoidDelegate _starTake = delegate { };
    public EnemyDestroy _enemyDestroy = delegate { };
    public VoidDelegate _planeDestroyed = delegate { };

    // Controls
    public Speed2xDelegate _speed2xDelegate = delegate { };
    public BoolDelegate _breakDelegate = delegate { };
    public BoolDelegate _gearDelegate = delegate { };
    public VoidDelegate _actionButtonPress = delegate { };
    public SpriteDelegate _actionButtonOn = delegate { };
    public SpriteDelegate _actionButtonOff = delegate { };
    public VoidDelegate _leftSwipe = delegate { };
    public VoidDelegate _rightSwipe = delegate { };
    public VoidDelegate _flipUp = delegate { };
    public VoidDelegate _flipDown = delegate { };
    public VoidDelegate _rollUp = delegate { };
    public VoidDelegate _rollDown = delegate { };
    public VoidDelegate _redButton = delegate { };
    public VoidDelegate _greemButton = delegate { };

    // Weapons
    public VoidDelegate _shootMissle = delegate { };
    public VoidDelegate _shootBullet = delegate { };
    public VoidDelegate _missileTargeted = delegate { };
    public GameObjectDelegate _enemyFound = delegate { };
    public GameObjectDelegate _enemyGone = delegate { };
    public GameObjectDelegate _enemyFoundForBullet = delegate { };
    public GameObjectDelegate _enemyGoneForBullet = delegate { };

    // Sound
    public VoidDelegate aeroplaneSoundOFF = delegate { };
    public VoidDelegate aeroplaneSoundOn = delegate { };
    public VoidDelegate intriorSoundOFF = delegate { };
    public VoidDelegate intriorSoundOn = delegate { };
    public VoidDelegate soundStateChange = delegate { };
    public VoidDelegate musicStateChange = delegate { };

    // Free Mode
    public VoidDelegate freeModeRefule = delegate { };
    public VoidDelegate freeModeCheckpoint = delegate { };
    public VoidDelegate freeModeGiftPoint = delegate { };
    public TransformDelegate freeModespeedTrapPoint = delegate { };

    void Awake()
    {
        _Instance = this;
    }
}
