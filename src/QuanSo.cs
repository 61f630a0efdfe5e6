/*
 * Kills the Playerlv3 on this object once its animator passes a marker on the x axis, knocks it
 * back with a random force and destroys the object eight seconds later.
 */
using UnityEngine;

public class QuanSo : MonoBehaviour
{
    public Transform tageDie;
    bool call;
    private Animator am;
    // Start is called before the first frame update
    void Start()
    {
        call = true;
        am = GetComponent<Playerlv3>().amin;
    }
    public void Update()
    {
        // The margin past tageDie is re-rolled every frame between 1 and 3 units.
        if(call)
            if(am.transform.position.x > tageDie.transform.position.x + Random.Range(1f, 3f))
            {
                // Clearing call before OnDie keeps the death from running again on later frames.
                call = false;
                OnDie();
            }
    }
    private void OnDie()
    {
        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(1f, 5f), 0));
        Destroy(gameObject, 8);
    }
}
