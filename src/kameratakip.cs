using UnityEngine;

public class kameratakip : MonoBehaviour
{

    // Takip edilecek obje
    public Transform karakter;

    
    public float x;
    public float y;

    // Oyun başlayınca kamera ile objeyi eşleştiriyor
    void Start()
    {
        // Overrides any inspector value with the object tagged Player.
        karakter = GameObject.FindGameObjectWithTag("Player").transform;
       
    }

    // Her birim zamanda pozisyonu güncelliyor
    void Update()
    {
        // z is fixed at -10 so the camera stays in front of the 2D scene; x and y offset the
        // framing.
        transform.position = new Vector3(karakter.position.x + x, karakter.position.y + y, -10);
    }
}
