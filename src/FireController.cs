/*
 * Fires bullets behind a reload gate. Each fireBullets call either adds the frame time to
 * gunReload or, once gunReload is strictly greater than Constants.gunFireRate, spawns a bullet and
 * an ejected shell and resets the counter. The timer only advances during these calls, so
 * fireBullets must be called every frame for the rate to hold.
 */
using UnityEngine;

public class FireController : MonoBehaviour {

	public GameObject smoke;
	public ConstantForce rocketConstant;
	public GameObject ignoreCollision;
	public GameObject shell;
	public GameObject shellPos;
	public float bulletSpeed;
	public float damage;
	public float ammoCount;
	ConstantForce bulletPrefab;
	BulletController bullet;

	public bool OverrideDamage;
	float gunReload = 0;
	public AudioSource firingSound;
	void Start () 
	{
		
	}
	public void Delay()
	{
		Constants.isGunStraight = true;
	}

	public void GunStraight()
	{
		Constants.isGunStraight = true;
	}

	public void fireBullets()
	{
		if (gunReload > Constants.gunFireRate) 
		{
			firingSound.mute = false;
			bulletPrefab = (ConstantForce)Instantiate(rocketConstant, transform.position, transform.rotation);
			bulletPrefab.relativeForce = new Vector3 (0.0f, 0.0f,  bulletSpeed);

			// Heading comes from the yaw, with 3.14/180 as the degree-to-radian factor. At y = 90,
			// xForce ≈ 1 and zForce ≈ 0, so the bullet moves along +x at bulletSpeed.
			float xForce = Mathf.Sin (transform.rotation.eulerAngles.y * 3.14f / 180);
			float zForce = Mathf.Cos (transform.rotation.eulerAngles.y * 3.14f / 180);	

			  GameObject shellObj = Instantiate (shell, shellPos.transform.position, shellPos.transform.localRotation) as GameObject;
			  shellObj.GetComponent<Rigidbody>().AddForce(Vector3.up *80); 

			bulletPrefab.GetComponent<Rigidbody>().velocity = new Vector3 (xForce * bulletSpeed, 0.0f, zForce * bulletSpeed);

			bullet = bulletPrefab.gameObject.GetComponent<BulletController> ();
			bullet.damage = damage;

			gunReload = 0;
		}
		else
		{
			gunReload += Time.deltaTime;
		}
	}

}
