/*
 * Fire activates the first inactive bullet among the first five in Bullets; if all five are
 * active, that shot is dropped.
 */
using UnityEngine;

public class MiniGameBulletFire : MonoBehaviour {
    public GameObject bulletPrefab;
    public MiniGameBullet script;
    private Transform bulletSpawn;
    public GameObject[] Bullets;
    void Start () {
        bulletSpawn = gameObject.transform;
    }
	
    public void Fire() {
        for (int i = 0; i < 5; i++) {
            if (!Bullets[i].activeSelf) {
                Bullets[i].SetActive(true);
                break;
            }
        }
    }
}
