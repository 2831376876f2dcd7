/*
 * When an object tagged playerCollider enters its trigger, adds starValue to scorekeeper's shared
 * star total and destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class starScript : MonoBehaviour {
    public int starValue;
    public starScript() {
        starValue = 1;
    }
    public virtual void OnTriggerEnter(Collider col) {
        if(col.gameObject.tag == "playerCollider") {
            scorekeeper.totalStarScore += starValue;
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
