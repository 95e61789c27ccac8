/*
 * Scores parking spots for the player's car: entering a trigger tagged parking plays a coin sound,
 * adds 100 to the shown score and hides that spot half a second later. A directional arrow is
 * turned toward target every frame. The parked flag links OnTriggerEnter and OnTriggerExit, so a
 * spot cannot score again until the car leaves a trigger. Two coroutines lead on to the success
 * dialog on the main camera's GameDialogs.
 */
using UnityEngine;

using System.Collections;


public class Detection2 : MonoBehaviour
{
    RaycastHit hit;
    public TextMesh txtScore;
    public AudioClip coin;
    public Transform target;
    int spotsScored;
    public Transform DirectionalArrow;
    bool parked;
    bool active;
    public GameObject fireworks;
    Camera cam;
    AudioClip crash;
    bool isSuccess;
    int life = 150;
    public int lifeCount;
    bool isCollided;

    void Start()
    {
        txtScore.text = 0.ToString();
        TargetChanged(spotsScored);
        parked = false;
        // Uses the legacy camera property of the object tagged MainCamera; the coroutines fetch
        // GameDialogs from it.
        cam = GameObject.FindWithTag("MainCamera").camera;

        crash = Resources.Load<AudioClip>("collides");
        // Replaces any clip set in the inspector.
        coin = Resources.Load<AudioClip>("Sounds/coin sound");
    }

    void Update()
    {
        DirectionalArrow.LookAt(target);
    }

    IEnumerator Delay(float t)
    {   
        if (isSuccess)
        {
            GetComponent<Rotation>().enabled = false;
            yield return new WaitForSeconds(t - 1.0f);
            GetComponent<CarController>().SoundStop();
            // With t = 3 the car sound stops at 2 seconds and the dialog appears at 2 + 3 = 5
            // seconds.
            yield return new WaitForSeconds(t);
            cam.GetComponent<GameDialogs>().Dia_Success();
            GetComponent<Rotation>().enabled = true;
            isSuccess = false;
        }
    }
    IEnumerator Delaygreen(float t)
    {
        TimeController.isGamePaused = true;
        yield return new WaitForSeconds(t);
        cam.GetComponent<GameDialogs>().Dia_Success();
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "parking")
        {


            // Fireworks spawn at the first contact point, turned so their up axis follows the
            // surface normal.
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;

            Instantiate(fireworks, pos, rot);


        }
        
    }
    void OnCollisionExit(Collision col)
    {
        
        if(col.collider.tag!="ground")
        {
            
                isCollided = false;
           
        }
    }
    void OnTriggerExit(Collider col)
    {

        // Leaving any trigger clears parked, which re-arms scoring.
        parked = false;
    }
    void OnTriggerEnter(Collider col)
    {
        
        if (col.collider.tag=="parking"&&!parked)
        {
            
            audio.PlayOneShot(coin);
            spotsScored++;
            // The shown score is 100 per spot, so three spots display 300.
            txtScore.text = (spotsScored*100).ToString();
            TargetChanged(spotsScored);
            parked = true;
            StartCoroutine(ActiveFalse(col.collider.gameObject));
        }
    }
    void TargetChanged(int k)
    {
    }
    IEnumerator ActiveFalse(GameObject go)
    {
        yield return new WaitForSeconds(0.5f);
        go.SetActive(false);
    }
}
