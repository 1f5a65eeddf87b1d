/*
 * When any collider enters this trigger, flips the active state of every object in set1, and also
 * in set2 when useTwoSets is set.
 */
using UnityEngine;

public class ActivateDisactivateObject : MonoBehaviour {
    public GameObject[] set1;
    public GameObject[] set2;
    public bool reactivate;
    public bool useTwoSets;
    private void OnTriggerEnter(Collider coll) {
        for (int x = 0; x < set1.Length; x++) {
            set1[x].SetActive(!set1[x].activeSelf);
        }
        if (useTwoSets) {
            for (int x = 0; x < set2.Length; x++) {
                set2[x].SetActive(!set2[x].activeSelf);
            }
        }
        // Removing this component leaves only one trigger entry unless reactivate is true.
        if (!reactivate) {
            Destroy(this);
        }
    }
}
