/*
 * Aims and fires projectiles by dragging from this object's collider. OnMouseDown spawns an aim
 * marker at right and gives it to LookAtTargit. While the button is held, Update moves the marker
 * to the pointer's x, with screen y fixed at -6 and depth 20. OnMouseUp sets isShoot only if the
 * last touch movement exceeded 0.1 pixels, and the next Update then calls Fire. In the bonus level
 * isShoot is set on every held frame, so a projectile fires each frame.
 */
using System;
using UnityEngine;


public class Shooter : MonoBehaviour
{
    public static bool windDirection = true;
	
    public int speed = 1000;
    public GameObject projectile;
    public GameObject monsterPrefab;
    public GameObject center;
    public GameObject right;
    public GameObject aimObj;
    public GameObject aimObjins;
    public static float position;
    public static bool isShoot;
    public static bool isBonusLevel;

    GameObject instantiatedProjectile;

    // Use this for initialization
    void Start()
    {
    	// With int bounds, Range(0, 2) yields 0 or 1, so each direction is equally likely.
    	windDirection = UnityEngine.Random.Range(0, 2) == 1;
    }

    private bool isExit;
    public static GameObject target;
    public GameObject flag;

    private bool canMove;
    private GameObject obj;

    Vector2 touchDeltaPosition;

    void Update()
    {
       
        if (Input.touchCount > 0) 
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved) 
            {
                touchDeltaPosition = Input.GetTouch(0).deltaPosition;
            }
        }
        if (canMove && ScreenPopUp.isTap)
        {
            Debug.Log("helllooooo");
            float x = Input.mousePosition.x;
            Vector3 aimPosition = Camera.main.ScreenToWorldPoint(new Vector3(x, -6, 20));
            try
            {
                aimObj.transform.position = aimPosition;
                isShoot=isBonusLevel;
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);

            }
        }
        if (isShoot && ScreenPopUp.isTap)
        {
            isShoot = false;
            Fire();
        }
    }
	
    void Fire()
    {
        instantiatedProjectile = Instantiate(projectile, transform.position, transform.rotation) as GameObject;
        try
        {
            // The force points from the projectile toward the aim marker and grows with their
            // distance; a marker 3 units away with speed 1000 gives a push of 3000.
            instantiatedProjectile.rigidbody.AddForce((instantiatedProjectile.transform.position - aimObj.transform.position) * -speed);
           
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }
        Destroy(instantiatedProjectile, 2.5f);
        
        CancelInvoke();
    }

    void OnMouseDown()
    {

        canMove = true;
        aimObj = Instantiate(aimObjins, right.transform.position, Quaternion.identity) as GameObject;
        LookAtTargit.target = aimObj;
    }

    void OnMouseUp()
    {

        if (!GuiClass.isPause && ScreenPopUp.isTap)
        {

            Destroy(aimObj, .1f);
            // With mouse input alone touchDeltaPosition stays zero, so a release fires only after
            // touch movement; clearing it keeps a later tap without movement from firing.
            if (touchDeltaPosition.magnitude > 0.1f)
            {
                isShoot = true;
            }
            touchDeltaPosition = Vector2.zero;

            target = gameObject;
        }
        canMove = false;
        Destroy(aimObj, .1f);
    }
	
    void OnMouseExit()
    {
        isExit = true;

    }

    public string RandomAlphabet()
    {
        // The int upper bound 123 is excluded, so the char is one code from 97 to 122, the
        // lowercase ASCII letters.
        int offset = UnityEngine.Random.Range(97, 123);

        return ((char)offset).ToString();
    }
}
