/*
 * Shared behaviour for pooled animals. Every activation resets position, health and the map
 * marker. Each physics step then picks one action from the player's squared distance and state:
 * wander when the player object is inactive and the car is near, attack up close, chase, or idle,
 * with a timed random wander layered on top. The timers in Update set that wander window. Damage
 * leads to a death state that stops movement, and disabling puts the object back on the Animals
 * spawn list.
 */
using UnityEngine;

public abstract class IAnimals : MonoBehaviour
{
    protected float _time;
    protected float _timeForRandTransformAnimals;
    protected bool _isRandTransform;
    protected Transform _carPos;
    protected Quaternion _rotation;
    protected MapMarker _mm;
    /// <summary>
    /// Index 0 is set on enable and index 1 on death, so at least two sprites are needed.
    /// </summary>
    public Sprite[] _markersForAnimals;
    protected bool _visibleMap;

    protected GameManager _gm;
    public float _speed = 2;
    public float _speedRotate = 70;
    public int _health = 3;
    public int _damagePlayer = 30;

    protected Rigidbody _rb;
    [HideInInspector]
    public bool _isDead;
    protected Animation _anim;
    protected Animator _animator;
    protected Quaternion directionBody;
    /// <summary>
    /// OnEnable moves the animal here, and Animals checks this point for a nearby player before
    /// spawning it.
    /// </summary>
    public Vector3 _pointSpawn;
    public string _nameIdleAnim;
    public string _nameRunAnim;
    public string _nameAttackAnim;
    public string _nameDeathAnim;
    public int _money;
    protected Vector3 _rotationForAnim;
    public Transform _playerPos;
    protected Animals _am;
    protected int _currentHealth;
    public bool _isNoticedPlayer;
    public AudioClip _animalHit;
    public AudioClip _reactionOnPlayer;
    public AudioClip _disableAnimal;
    public AudioClip _deathSound;

    public bool _isFastAnimations;
    public bool _isZebraFast;

    /// <summary>
    /// Its integer parameter Int is set to 0 for idle, 1 for moving and 2 for death.
    /// </summary>
    Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    /// <summary>
    /// Runs on each activation from the spawn pool and resets per-life state. It needs GameObjects
    /// named GameManager and AnimalsManager in the scene.
    /// </summary>
    protected void OnEnable()
    {
        _isNoticedPlayer = false;
        _rb = GetComponent<Rigidbody>();
        _anim = GetComponent<Animation>();
        // Requires the legacy Animation component to have clips named Run and Attack, and a clip
        // named Gallop for the zebra case below.
        if(_isFastAnimations)
        {
            animator.SetInteger("Int", 1);
            _anim["Run"].speed = 0.7f;
            _anim["Attack"].speed = 0.3f;
        }
        if(_isZebraFast)
        {
            _anim["Gallop"].speed = 0.6f;
        }
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        _carPos = _gm._car.transform;
        _am = GameObject.Find("AnimalsManager").GetComponent<Animals>();
        transform.position = _pointSpawn;
        _isDead = false;
        _currentHealth = _health;
        _mm = GetComponent<MapMarker>();
        // The marker is switched off and on around the sprite change, the same way
        // GetDamageAnimals does on death.
        _mm.enabled = false;
        _mm.markerSprite = _markersForAnimals[0];
        _mm.enabled = true;
    }


    /// <summary>
    /// Cancels a pending attack call, then returns the object to the list that Animals spawns from.
    /// </summary>
    protected void OnDisable()
    {
        CancelInvoke("InvokeAttackMethod");
        _am._animals.Add(gameObject);
    }

    /// <summary>
    /// Credits the reward to GameManager, then defers the disable through Invoke, so it happens on
    /// a later frame rather than inside this call.
    /// </summary>
    public void DeactiveAnimals()
    {
        _mm.isActive = false;
        _gm._sumMoneyInterim += _money;
        _gm.InterimMoney(_money);
        Invoke("DisableObj", 0.0001f);
    }

    void DisableObj()
    {
        gameObject.SetActive(false);
        SoundManager._sm.GetSoundClip(_disableAnimal);
    }

    /// <summary>
    /// _time cycles from 0 to 10, and wandering is on above 6: on at 6.5, off after the reset at
    /// 10.02. The second timer cycles from 0 to 4, and FixedUpdate picks a new heading only near
    /// each wrap, above 3.95 or below 0.1.
    /// </summary>
    protected virtual void Update()
    {
        _time += Time.deltaTime;
        if(_time > 10)
        {
            _time = 0;
        }

        if(_time > 6)
        {
            _isRandTransform = true;
        }
        else
        {
            _isRandTransform = false;
        }
        _timeForRandTransformAnimals += Time.deltaTime;
        if (_timeForRandTransformAnimals > 4)
        {
            _timeForRandTransformAnimals = 0;
        }
        
    }

    /// <summary>
    /// Distances are compared squared: 625 is 25 units, 9 is 3, 100 is 10, and 8100 is 90, the map
    /// marker's range.
    /// </summary>
    protected virtual void FixedUpdate()
    {
        if(_isDead)
        {
            return;
        }

        float position = (_playerPos.position - transform.position).sqrMagnitude;
        float posCar = (_carPos.position - transform.position).sqrMagnitude;
        
        

        // The player object is inactive and the car is within 25 units: wander, then return.
        if (!_playerPos.gameObject.activeInHierarchy && posCar < 625)
        {
            Vector3 _eulerAngles = transform.rotation.eulerAngles;
            _eulerAngles.x = 0;
          if(_timeForRandTransformAnimals > 3.95f || _timeForRandTransformAnimals < 0.1f)
          {
            // x was just zeroed, so the new yaw is drawn from -240 to 240 degrees. RotateTowards
            // turns toward it at up to _speedRotate degrees per second.
            _eulerAngles.y = UnityEngine.Random.Range(_eulerAngles.x - 240, _eulerAngles.x + 240);
          }
            _rotation = Quaternion.Euler(_eulerAngles);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, _rotation, _speedRotate * Time.deltaTime);
            _rb.velocity = transform.TransformDirection(Vector3.forward * _speed);
            animator.SetInteger("Int", 1);
            _anim.CrossFade(_nameRunAnim);
            Ray ray = new Ray(transform.position, transform.forward);
            RaycastHit hit;
            // An obstacle within 5 units ahead turns the animal by a random whole angle from -110
            // to 109 degrees, because the integer Range excludes its maximum.
            if(Physics.SphereCast(ray, 0.75f, out hit) && hit.distance < 5)
            {
                int angle = UnityEngine.Random.Range(-110, 110);
                transform.Rotate(0,angle,0);
            }
            if(position < 8100)
            {
                _mm.isActive = true;
            }
            else
            {
                _mm.isActive = false;
            }
            return;
        }
        if (position < 9 && _playerPos.gameObject.activeInHierarchy)
        {
            Vector3 direction = (_playerPos.transform.position - transform.position).normalized;
            directionBody = Quaternion.LookRotation(_playerPos.position - transform.position);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, directionBody, _speedRotate * Time.deltaTime);
            _rb.MovePosition(_rb.position + direction * _speed * Time.deltaTime);
            // Damage is scheduled 0.2 seconds after an attack clip starts, not on every physics
            // step.
            if(!_anim.IsPlaying(_nameAttackAnim))
            {
                Debug.Log("CountAtttack - " );
                _anim.CrossFade(_nameAttackAnim);
                Invoke("InvokeAttackMethod", 0.2f);
                
            }
            _rotationForAnim = transform.rotation.eulerAngles;
            _rotationForAnim.x = 0;
            transform.rotation = Quaternion.Euler(_rotationForAnim);
            if (position < 8100)
            {
                _mm.isActive = true;
            }
            else
            {
                _mm.isActive = false;
            }
            return;
        }
        // && binds tighter than ||, so _isNoticedPlayer alone starts the chase at any distance.
        // Otherwise an active player within 10 units is needed.
        if (position < 100 && _playerPos.gameObject.activeInHierarchy || _isNoticedPlayer)
        {
            if(SoundManager._sm._sounds.clip != _reactionOnPlayer)
            {
                SoundManager._sm.GetSoundClip(_reactionOnPlayer);
            }
            Vector3 direction = (_playerPos.transform.position - transform.position).normalized;
            directionBody = Quaternion.LookRotation(_playerPos.position - transform.position);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, directionBody, _speedRotate * Time.deltaTime);
            _rb.MovePosition(_rb.position + direction * _speed * Time.deltaTime);
            animator.SetInteger("Int", 1);
            _anim.CrossFade(_nameRunAnim);
            _rotationForAnim = transform.rotation.eulerAngles;
            _rotationForAnim.x = 0;
            transform.rotation = Quaternion.Euler(_rotationForAnim);
            if (position < 8100)
            {
                _mm.isActive = true;
            }
            else
            {
                _mm.isActive = false;
            }
        }
        else{
            animator.SetInteger("Int", 0);
            _anim.CrossFade(_nameIdleAnim);
        }
        // This sits outside the branch chain above, so during the wander window it also runs after
        // a chase or idle step and sets velocity and heading again.
        if (_isRandTransform)
        {
            Vector3 _eulerAngles = transform.rotation.eulerAngles;
            _eulerAngles.x = 0;
            if(_timeForRandTransformAnimals > 3.95f || _timeForRandTransformAnimals < 0.1f)
            {
                _eulerAngles.y = UnityEngine.Random.Range(_eulerAngles.x - 240, _eulerAngles.x + 240);
            }
            _rotation = Quaternion.Euler(_eulerAngles);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, _rotation, _speedRotate * Time.deltaTime);
            _rb.velocity = transform.TransformDirection(Vector3.forward * _speed);
            animator.SetInteger("Int", 1);
            _anim.CrossFade(_nameRunAnim);
            Ray ray = new Ray(transform.position, transform.forward);
            RaycastHit hit;
            if(Physics.SphereCast(ray, 0.75f, out hit) && hit.distance < 5)
            {

                // Hits tagged Player cause no random turn.
                if(hit.collider.gameObject.tag != "Player")
                {
                    int angle = UnityEngine.Random.Range(-110, 110);
                    transform.Rotate(0, angle, 0);
                }
            }
            if(position < 8100)
            {
                _mm.isActive = true;
            }
            else
            {
                _mm.isActive = false;
            }
        }
        else
        {
            if (position < 8100)
            {
                _mm.isActive = true;
            }
            else
            {
                _mm.isActive = false;
            }
        }

        
    }

    protected void InvokeAttackMethod()
    {
        SoundManager._sm.GetSoundClip(_animalHit);
        _gm.SetDamage(_damagePlayer);
    }

    public virtual void GetDamageAnimals(int _value)
    {
        // Hits after health reaches zero are ignored. For example, _health 3 and two hits of 2
        // give 1, then -1, which triggers death.
        if (_currentHealth > 0)
        {
            _currentHealth -= _value;
            if (_currentHealth <= 0)
            {
                SoundManager._sm.GetSoundClip(_deathSound);
                _mm.enabled = false;
                _mm.markerSprite = _markersForAnimals[1];
                _mm.enabled = true;
                // From now on FixedUpdate returns at once.
                _isDead = true;
                CancelInvoke("InvokeAttackMethod");
                animator.SetInteger("Int", 2);
                _anim.CrossFade(_nameDeathAnim);
            }
        }
    } 
    
    /// <summary>
    /// Clears _isNoticedPlayer 10 seconds later. In this class the flag is otherwise reset only in
    /// OnEnable.
    /// </summary>
    public void CallMethod()
    {
        Invoke("InsertNoticedPlayer", 10f);
    }
    
    protected void InsertNoticedPlayer()
    {
        _isNoticedPlayer = false;
    }

}
