/*
 * check is 1 while a MainCamera-tagged collider is inside this trigger, and 0 after it leaves.
 */
using UnityEngine;

public class Nature : MonoBehaviour
{
    public int check;

    void OnTriggerEnter(Collider other)
    {
        print("qwe");
        if(other.gameObject.tag == "MainCamera")
        {
            check = 1;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "MainCamera")
        {
            check = 0;
        }
    }
}
