/*
 * Player controller. Update handles jumping, shooting and death, and FixedUpdate handles
 * horizontal movement, animator parameters and a velocity cap. Jumping checks yerdemi, which
 * zeminTrigger sets, while isGrounded only feeds the animator. CanSistemi shows the health can as
 * active canlar icons.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class karakter : MonoBehaviour
{

    public float hız;
    public float MaxHız;
    public float zıplamagücü;
    public bool yerdemi;

    private  Rigidbody2D ağırlık;
    private  Animator anim;

    public bool isGrounded;
    public Transform groundcehk;
    public float check;
    public float attackTimer;
    public float attackCoolDown;
    public LayerMask graound;
    public int can, maxcan;
    public GameObject[] canlar;
    public GameObject okprefeb;
    public bool okatış, LeftRight;

    public AudioClip[] sesler;


    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        ağırlık = GetComponent<Rigidbody2D>();
        can = maxcan;
        CanSistemi();
    }

    // Update is called once per frame
    void Update()
    {
        isGrounded = Physics2D.OverlapCircle(groundcehk.position, check, graound);

        if (Input.GetKeyDown(KeyCode.Space) && yerdemi == true)
        {
            ağırlık.AddForce(Vector2.up * zıplamagücü);
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            // okatış is true only in the frame X is pressed. The spawned arrow reads LeftRight to
            // choose its direction.
            okatış = true;
            attackTimer = attackCoolDown;
            Instantiate(okprefeb, transform.position, Quaternion.identity);
            GetComponent<AudioSource>().PlayOneShot(sesler[0]);
        }
        else
        {
            okatış = false;
        }
        if (can <= 0)
        {
            öl();
        }
    }
    void FixedUpdate()
    {
        
        float HorizontalSpeed = Input.GetAxis("Horizontal");
        if (HorizontalSpeed > 0)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so full axis input moves
            // hız units per second. An axis value of exactly 0 moves nothing.
            transform.Translate(hız * HorizontalSpeed * Time.deltaTime, 0, 0);
        }
        if (HorizontalSpeed < 0)
        {
            transform.Translate(hız * HorizontalSpeed * Time.deltaTime, 0, 0);
        }
       
        anim.SetFloat("Speed", Mathf.Abs(HorizontalSpeed));
        anim.SetBool("yerde", yerdemi);
        anim.SetBool("Grounded", isGrounded);
        anim.SetBool("okatış", okatış);
        // The 0.1 dead zone keeps the current facing for small axis values. LeftRight records the
        // facing for okhareket.
        if (HorizontalSpeed > 0.1f)
        {
            gameObject.transform.localScale = new Vector2(4, 4);
            LeftRight = true;
        }
        if (HorizontalSpeed < -0.1f)
        {
            gameObject.transform.localScale = new Vector2(-4, 4);
            LeftRight = false;
        }
        // Translate moves the transform directly, so this clamp only limits velocity that comes
        // from forces and collisions.
        if (ağırlık.velocity.x > MaxHız)
        {
            ağırlık.velocity = new Vector2(MaxHız, ağırlık.velocity.y);
        }

        if (ağırlık.velocity.x < -MaxHız)
        {
            ağırlık.velocity = new Vector2(-MaxHız, ağırlık.velocity.y);
        }
    }
    void CanSistemi()
    {
        // Clears the first maxcan icons, then shows the first can. For example, maxcan 3 and can 2
        // leaves icons 0 and 1 active. canlar needs at least maxcan entries.
        for (int i = 0; i < maxcan; i++)
        {
            canlar[i].SetActive(false);
        }
        for (int i = 0; i < can; i++)
        {
            canlar[i].SetActive(true);
        }
    }
    private void OnCollisionEnter2D  (Collision2D nesne)
    {
        if ( nesne.gameObject.tag == "enemy")
        {
            // The integer Range excludes its maximum, so each enemy contact removes exactly 1
            // health.
            can -= UnityEngine.Random.Range(1, 2);
            Invoke("düzelt", .15f);
            CanSistemi();
            GetComponent<SpriteRenderer>().color = Color.red;
        }
        
    }
   
    void düzelt()
    {
        GetComponent<SpriteRenderer>().color = Color.white;
    }
    [Obsolete]
    void öl()
    {
        Application.LoadLevel("anamenü");
    }
   
}
