/*
 * Pins the animated character's hands to two target transforms during Unity's IK pass, using one
 * shared weight, and passes a throw call on to GetGun.
 */
using UnityEngine;

public class EnamyIK : MonoBehaviour
{
    public Animator amin;
    public float handValue;
    public Transform rightHand;
    public Transform leftHand;
   

    void Awake()
    {
        if (GetComponent<Animator>())
        {
            amin = GetComponent<Animator>();
        }
    }

    void OnAnimatorIK(int layerIndex)
    {
        if (rightHand != null)
            {
            // Each hand is pulled toward its target with weight handValue, from 0 (no pull) to 1
            // (full), and a null target leaves that hand purely animated.
            amin.SetIKPositionWeight(AvatarIKGoal.RightHand, handValue);
            amin.SetIKPosition(AvatarIKGoal.RightHand, rightHand.position);

        }
        if (leftHand != null)
        {
            amin.SetIKPositionWeight(AvatarIKGoal.LeftHand, handValue);
            amin.SetIKPosition(AvatarIKGoal.LeftHand, leftHand.position);

        }
    }
    void OnThrow()
    {
        GetGun.instance.OnThrowGun();
    }

}
