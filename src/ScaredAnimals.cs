/*
 * Animal variant that never attacks. Its FixedUpdate replaces the base one and keeps the near-car
 * wander. When the player is within 8 units or the animal has been noticed, it runs on random
 * headings instead of chasing. It drives only the legacy Animation component and inherits the base
 * timers, spawning, reward and damage handling.
 */
using UnityEngine;

public class ScaredAnimals : IAnimals
{

    private bool _isRotateAnimals;
    public Transform _playerVector;

    protected override void FixedUpdate()
    {
        if(_isDead)
        {
            return;
        }

        
        float position = (_playerPos.position - transform.position).sqrMagnitude;
        float posCar = (_carPos.position - transform.position).sqrMagnitude;
        
        // Same near-car wander as the base class, entered when the player object is inactive and
        // the car is within 25 units; the step ends here.
        if(posCar < 625 && !_playerPos.gameObject.activeInHierarchy)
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
            _anim.CrossFade(_nameRunAnim);
            Ray ray = new Ray(transform.position, transform.forward);
            RaycastHit hit;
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

        // 64 is 8 units squared. Unlike the base chase, this checks distance without requiring the
        // player object to be active, and it moves by velocity on a random heading rather than
        // toward the player.
        if(position < 64 || _isNoticedPlayer)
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
            _anim.CrossFade(_nameRunAnim);
            Ray ray = new Ray(transform.position, transform.forward);
            RaycastHit hit;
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
        }
        else if (position > 65)
        {
            _anim.CrossFade(_nameIdleAnim);
        }

        // Timed wander window from the base Update, applied after either branch above. Unlike the
        // base, a hit tagged Player ahead also causes a random turn. When neither moving step
        // runs, the marker's visibility keeps its last value.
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
            _anim.CrossFade(_nameRunAnim);
            Ray ray = new Ray(transform.position, transform.forward);
            RaycastHit hit;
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
            
        }
    }
}
