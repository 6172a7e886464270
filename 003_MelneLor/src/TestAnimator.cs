/*
 * Sets the animator's Speed parameter to 1 while any velocity axis of the attached Rigidbody
 * exceeds 1 in magnitude, and to 0 otherwise.
 */
using UnityEngine;

public class TestAnimator : MonoBehaviour
{
    public Animator at;
    Rigidbody rigid;
    void Start()
    {
        rigid = this.GetComponent<Rigidbody>();
    }
    void Update()
    {
        float v = 0;
        // For example, a velocity of (0.5, 0, -1.5) gives 1 because |z| > 1.
        if (Mathf.Abs(rigid.velocity.x) >1 || Mathf.Abs(rigid.velocity.y) >1 || Mathf.Abs(rigid.velocity.z) >1 )
        {
            v = 1;
        }
        else
        {
            v = 0;
        }
       
        

        at.SetFloat("Speed", v);
    }
}
