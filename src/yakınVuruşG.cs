/*
 * Makes a melee enemy chase the player within lineOfsite and face them. It takes 20 damage per
 * ok-tagged trigger contact and dies once can is no longer positive. The player is looked up only
 * once, in Start, so a Player-tagged object must already exist when this enemy starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class yakınVuruşG : MonoBehaviour
{
    public float speed;
    public float lineOfsite;

    private Transform player;

    public float can;
    public GameObject effect;

    public AudioClip[] sesler;

    public Text Canavar;
    public int canavarS;


    // Start is called before the first frame update
    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (player.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(-5, 5,1);
        }
        else if(player.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(5,5, 1);
        }
        
        // Distance is measured in 2D and ignores z. The wire sphere drawn in OnDrawGizmosSelected
        // shows this same radius in the editor.
        if (Vector2.Distance(player.position, transform.position) < lineOfsite)
        {
            transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
        }

        if (can <= 0)
        {
            yakınvuruşA.canavarS++;
            Destroy(gameObject);
            Instantiate(effect, transform.position, Quaternion.identity);
            Canavar.text = yakınvuruşA.canavarS.ToString();
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, lineOfsite);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("ok"))
        {
            Invoke("öl", .15f);
            can -= 20;
            GetComponent<SpriteRenderer>().color = Color.red;
            // PlayOneShot needs at least one clip in sesler. The red tint stays until the invoked
            // öl sets it back to white.
            GetComponent<AudioSource>().PlayOneShot(sesler[0]);
        }
    }

    void öl()
    {
        GetComponent<SpriteRenderer>().color = Color.white;
    }
}
