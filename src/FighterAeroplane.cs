/*
 * Drives the player aircraft's weapons. It subscribes to shared Events for shoot requests and
 * enemy detection, and keeps one current target for missiles and another for bullets. Each frame
 * it moves two on-screen crosshairs over those targets. Bullets fire from all spawn points at
 * once, gated by a cooldown whose expiry also turns the muzzle particles and shooting sound off.
 * Missiles come either from a fixed set of pre-placed objects or as clones of the first entry;
 * each slides forward under the aircraft for about a second, then is detached, enabled and given
 * the aircraft's velocity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FighterAeroplane : MonoBehaviour
{
    public GameObject bulletPrefab;
    /// <summary>
    /// Parallel to bulletSpwanPartical: shootBullet uses the same index for both, so the particle
    /// array needs at least as many entries as there are spawn points.
    /// </summary>
    public Transform[] bulletSpwanPoints;
    public GameObject[] bulletSpwanPartical;
    public bool isLimitedMissile = false;
    public Transform MissileSpwanPoint;
    /// <summary>
    /// In limited mode each entry is a pre-placed missile fired in array order; otherwise only
    /// entry 0 is used, as a prefab cloned on every shot.
    /// </summary>
    public GameObject[] MissileObjects = null;
    public Transform MissileSpawnPoint;
    public GameObject damagePartical;
    Camera _camera;
    Animator crossHairAnimatorMissile = null;
    Animator crossHairAnimatorBullet = null;
    bool isAimingMissile = false;
    bool isAimingBullet = false;
    private int currentMissileIndex = 0;
    public bool isEnmeyFoundMissile = false;
    public bool isEnmeyFoundBullet = false;
    private float yPostionCrossHair;
    /// <summary>
    /// Minimum seconds between bullet volleys, and also how long the muzzle particles stay on after
    /// a volley.
    /// </summary>
    public float timeDiffranceInBullet = 0.5f;
    private GameObject targetMissle;
    private GameObject targetbullet;
    private AeroplaneCustomeController _aeroplne;
    private InputController _inputController;
    private bool isMissileShootingEnabled = false;
    /// <summary>
    /// True during a launched missile's release phase; no other missile can launch until it clears.
    /// </summary>
    private bool isShootStart = false;
    private float shootAnimTime = 0;
    /// <summary>
    /// Bullet cooldown remaining; at zero or below, Update hides any active muzzle particles.
    /// </summary>
    private float bulletShootTime = 0;
    private Missile currentMissile;
    /// <summary>
    /// Set in Awake to the most recently awakened instance, so other scripts can reach the aircraft
    /// without holding a reference.
    /// </summary>
    public static FighterAeroplane instance;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        _camera = Camera.main;
        // Both crosshair animators come from GamePlayManager, so its instance must exist before
        // this Start runs.
        crossHairAnimatorMissile = GamePlayManager._Instance.crossHairMissile.GetComponent<Animator>();
        crossHairAnimatorBullet = GamePlayManager._Instance.crossHairBullet.GetComponent<Animator>();
        EventsAdd();
        _aeroplne = GetComponent<AeroplaneCustomeController>();
        _inputController = GetComponent<InputController>();
        // The bullet crosshair's starting height is kept so that it can return there when the
        // bullet target is lost.
        yPostionCrossHair = crossHairAnimatorBullet.transform.position.y;
        


    }

    void OnDestroy()
    {
        // Unsubscribing keeps the Events singleton from calling handlers on a destroyed aircraft.
        EventsRemove();
    }


    #region EVENTS_ACTIONS
    void EventsAdd()
    {
        Events._Instance._shootMissle += shootMissile;
        Events._Instance._shootBullet += shootBullet;
        Events._Instance._enemyFound += EnemyFoundMissile;
        Events._Instance._enemyGone += EnemyGoneMissile;
        Events._Instance._enemyFoundForBullet += EnemyFoundBullet;
        Events._Instance._enemyGoneForBullet += EnemyGoneBullet;

    }

    void EventsRemove()
    {
        Events._Instance._shootMissle -= shootMissile;
        Events._Instance._shootBullet -= shootBullet;
        Events._Instance._enemyFound -= EnemyFoundMissile;
        Events._Instance._enemyGone -= EnemyGoneMissile;
        Events._Instance._enemyFoundForBullet -= EnemyFoundBullet;
        Events._Instance._enemyGoneForBullet -= EnemyGoneBullet;
    }

    #endregion
    void Update()
    {

        MissileCrossHairAmining();
        BulletCrossHairAmining();
        if (isShootStart)
        {

            // While still parented, the missile rides with the aircraft and drifts forward one
            // unit per second in its own space.
            currentMissile.transform.Translate(Vector3.forward * Time.deltaTime);
            // The check comes before the decrement, so release happens one frame after the timer
            // goes negative, a little over a second after launch.
            if (shootAnimTime < 0)
            {
                isShootStart = false;
                // Detaching and enabling the Missile component hands control to its own script,
                // and copying the aircraft's Rigidbody velocity keeps it from falling behind at
                // release.
                currentMissile.transform.parent = null;
                currentMissile.enabled = true;
                currentMissile.m_rigibody.velocity = _aeroplne.m_Rigidbody.velocity;
            }
            shootAnimTime -= Time.deltaTime;


        }
        
        if (bulletShootTime > 0)
            bulletShootTime -= Time.deltaTime;
        else
        {
            // stopShootFx is called once for each particle that was still on.
            for (int counter = 0; counter < bulletSpwanPartical.Length; counter++)
            {
                if (bulletSpwanPartical[counter].activeSelf)
                {
                    bulletSpwanPartical[counter].SetActive(false);
                    SoundManager._Instance.stopShootFx();
                }

            }
        }

    }
    public void MissileCrossHairAmining()
    {


        // A target destroyed while still flagged compares equal to null under Unity's object
        // rules, so the else branch clears the flag and the crosshair hides next frame.
        if (isEnmeyFoundMissile)
        {
            if (targetMissle != null)
            {
                // Viewport coordinates run from 0 to 1, so scaling by screen size gives pixels:
                // (0.5, 0.25) on a 1920x1080 screen puts the crosshair at (960, 270).
                var target = _camera.WorldToViewportPoint(targetMissle.transform.position);

                crossHairAnimatorMissile.transform.position = new Vector3(target.x * Screen.width, target.y * Screen.height, 0);
                if (!isAimingMissile)
                {
                    crossHairAnimatorMissile.gameObject.SetActive(true);
                }
                isAimingMissile = true;
            }
            else
            {
                isEnmeyFoundMissile = false;
            }
        }
        else
        {
            if (isAimingMissile)
            {
                // On losing the target, the crosshair is reset to screen centre and hidden, ready
                // for the next lock.
                crossHairAnimatorMissile.SetBool("isAiming", false);
                crossHairAnimatorMissile.transform.position = new Vector3(Screen.width, Screen.height, 0) / 2;
                crossHairAnimatorMissile.gameObject.SetActive(false);

            }
            isAimingMissile = false;
        }
    }


    public void BulletCrossHairAmining()
    {


        if (isEnmeyFoundBullet)
        {
            if (targetbullet != null)
            {
                var target = _camera.WorldToViewportPoint(targetbullet.transform.position);

                // The bullet crosshair is never shown or hidden here; it only moves between the
                // target and its resting spot.
                crossHairAnimatorBullet.transform.position = new Vector3(target.x * Screen.width, target.y * Screen.height, 0);
                isAimingBullet = true;
            }
            else
            {
                isEnmeyFoundBullet = false;
            }
        }
        else
        {
            if (isAimingBullet)
            {
                crossHairAnimatorBullet.SetBool("isAiming", false);
                crossHairAnimatorBullet.transform.position = new Vector3(Screen.width / 2, yPostionCrossHair);

            }
            isAimingBullet = false;
        }
    }



    /// <summary>
    /// A later found event replaces the current target without checking the earlier one.
    /// </summary>
    public void EnemyFoundMissile(GameObject Enemy)
    {
        Debug.Log("Enemy found in missle collider");
        isEnmeyFoundMissile = true;

        targetMissle = Enemy;
    }


    public void EnemyGoneMissile(GameObject Enemy)
    {
        // Targets are matched by name, so a gone event for any object with the same name also
        // clears the lock.
        if (targetMissle != null && (targetMissle.name == Enemy.name))
        {
            targetMissle = null;
            isEnmeyFoundMissile = false;
        }
    }

    public void EnemyFoundBullet(GameObject Enemy)
    {
        Debug.Log("Enemy found in bullet collider");
        isEnmeyFoundBullet = true;

        targetbullet = Enemy;
    }


    public void EnemyGoneBullet(GameObject Enemy)
    {
        if (targetbullet != null && (targetbullet.name == Enemy.name))
        {
            targetbullet = null;
            isEnmeyFoundBullet = false;
        }
    }

    public void shootBullet() {

        // A call during the cooldown does nothing, so held fire gives one volley per
        // timeDiffranceInBullet: at 0.5 s and 60 fps, about one every 30 frames.
        if (bulletShootTime <= 0)
        {
            bulletShootTime = timeDiffranceInBullet;

            Bullet[] spawnedBullet = new Bullet[bulletSpwanPoints.Length];

            for (int bulletCounter = 0; bulletCounter < bulletSpwanPoints.Length; bulletCounter++)
            {
                GameObject currentBullet = Instantiate(bulletPrefab, bulletSpwanPoints[bulletCounter].position, bulletSpwanPoints[bulletCounter].rotation);
                spawnedBullet[bulletCounter] = currentBullet.GetComponent<Bullet>();
                // Each bullet receives the current bullet target, which is null when nothing is
                // locked.
                spawnedBullet[bulletCounter].Target = targetbullet;
                bulletSpwanPartical[bulletCounter].SetActive(true);
                SoundManager._Instance.playShootFx();

            }
        }

    }
    /// <summary>
    /// Waits the given seconds and then sets the object's active state; it runs only if started
    /// with StartCoroutine.
    /// </summary>
    IEnumerator setActiveWithTime(GameObject obj, bool value, float time)
    {
        yield return new WaitForSeconds(time);
        obj.SetActive(value);

    }

    #region MISSILE_SHOOT
    public void shootMissile()
    {


        if (isLimitedMissile)
        {
            // currentMissileIndex is never reset in this class, so limited firing stops for good
            // once every pre-placed missile is used.
            if (!isShootStart && currentMissileIndex < MissileObjects.Length)
            {
                currentMissile = MissileObjects[currentMissileIndex].GetComponent<Missile>();
                isShootStart = true;
                shootAnimTime = 1f;
                SoundManager._Instance.playMissileLaunch();
                // Expects a direct child named Trail, which is switched on at launch.
                currentMissile.transform.Find("Trail").gameObject.SetActive(true);
                // A target is assigned only while the missile crosshair is locked.
                if (isAimingMissile)
                {
                    currentMissile.Target = targetMissle;
                }
                currentMissileIndex++;
            }
        }
        else
        {
            if (!isShootStart)
            {
                // The clone is parented to MissileSpwanPoint and zeroed locally, so it starts
                // exactly at the spawn point and moves with the aircraft until release.
                GameObject currentObject = Instantiate(MissileObjects[0], MissileSpwanPoint);
                currentObject.transform.localPosition = Vector3.zero;
                currentObject.transform.localEulerAngles = Vector3.zero;
                currentMissile = currentObject.GetComponent<Missile>();
                isShootStart = true;
                shootAnimTime = 1f;
                SoundManager._Instance.playMissileLaunch();
                currentMissile.transform.Find("Trail").gameObject.SetActive(true);
                if (isAimingMissile)
                {
                    currentMissile.Target = targetMissle;
                }

            }
        }

    }




    #endregion
}
