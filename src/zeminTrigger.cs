/*
 * Sets the root karakter's yerdemi to true while any trigger overlaps this object and to false on
 * exit, without filtering by tag.
 */
using UnityEngine;

public class zeminTrigger : MonoBehaviour
{
    private karakter kr;
    void Start()
    {
        kr = transform.root.gameObject.GetComponent<karakter>();
       
    }
    void Update()
    {
        
    }
    void OnTriggerEnter2D()
    {
        kr.yerdemi = true;
    }
    private void OnTriggerStay2D()
    {
        kr.yerdemi = true;
    }
    void OnTriggerExit2D()
    {
        kr.yerdemi = false;
    }
}
