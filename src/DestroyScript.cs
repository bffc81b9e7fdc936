/*
 * Destroys its object timeOut seconds after Awake. detachChildren is never set to true here, so
 * any children are destroyed along with it.
 */
using UnityEngine;
 

public class DestroyScript : MonoBehaviour {
  public float timeOut = 1.0f;
  private bool detachChildren = false;

  // Use this for initialization
  void Awake() {
    Invoke("DestroyNow", timeOut);
  }

  void DestroyNow() {
    if(detachChildren) {
      transform.DetachChildren();
    }
    DestroyObject(gameObject);	
  }
}
