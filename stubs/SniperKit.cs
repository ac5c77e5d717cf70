// Replacement for the bought sniper kit: the gun's clip and zoom, the bullet's damage, and a shot
// along the gun handle's forward that damages the animal it hits.
using UnityEngine;

public class Gun : MonoBehaviour {
    public int Clip;
    public int ClipSize;
    public bool Zooming;
}

public class AS_Bullet : MonoBehaviour {
    public int Damage = 1;
}

public class AS_Environment : MonoBehaviour { }

public class GunHanddle : MonoBehaviour {
    public Gun CurrentGun;
    public AS_Bullet Bullet;

    public void Zoom() {
        CurrentGun.Zooming = !CurrentGun.Zooming;
    }

    // An animal that is hit takes the damage and notices the player, who it forgets again after 10 s.
    public void Shoot() {
        RaycastHit hit;
        if (!Physics.SphereCast(new Ray(transform.position, transform.forward), 0.1f, out hit)) return;
        IAnimals animal = hit.collider.GetComponent<IAnimals>();
        if (animal == null) return;
        animal.GetDamageAnimals(Bullet.Damage);
        animal._isNoticedPlayer = true;
        animal.CallMethod();
    }
}
