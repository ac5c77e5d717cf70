/*
 * Spawns pooled animals one at a time. Every second while Time.timeScale is above 0, it picks a
 * random entry from _animals and activates it, unless a collider tagged Player lies within 50
 * units of that animal's spawn point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Animals: MonoBehaviour
{
    private float _radiusOverlapSphere = 50;
    public List<GameObject> _animals;
    void Awake()
    {

        StartCoroutine(SpawnNewAnimals());
    }

    IEnumerator SpawnNewAnimals()
    {
        while(true)
        {
            if(_animals.Count > 0 && Time.timeScale > 0)
            {
                int _rndIndex = UnityEngine.Random.Range(0, _animals.Count);
                Collider[] _colliders = Physics.OverlapSphere(_animals[_rndIndex].GetComponent<IAnimals>()._pointSpawn, _radiusOverlapSphere);
                bool _isSpawn = true;
                for (int i = 0; i < _colliders.Length; i++)
                {
                    if( _colliders[i].gameObject.tag == "Player")
                    {
                        _isSpawn = false;
                    }
                }
                if(_isSpawn)
                {
                    _animals[_rndIndex].SetActive(true);
                    // The animal is removed once active, and its OnDisable adds it back, so the
                    // list holds the animals waiting to spawn.
                    _animals.Remove(_animals[_rndIndex]);
                }
            }

            yield return new WaitForSeconds(1f);
        } 
    }
}
