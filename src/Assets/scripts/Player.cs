/*
 * First-person controller for the game scene. Update reads movement from keyboard axes or, when an
 * AndroidButtons object exists, from the JoyTraductor transform. It then moves the
 * CharacterController, handles crouching, random floor-crack noises, crosshair and HUD state and
 * key shortcuts, and applies look rotation from the mouse or right-side touches. PressE casts a
 * 5-unit ray from the cam object and acts on whichever Cajon, Door, Candado, FinalDoor, Cable or
 * Item components the hit has. A picked-up item stays parented to ObjectPos in item until DropItem
 * throws it.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public float speed = 7;
    public float sen = 150;
    /// <summary>
    /// Speed used this frame: speed, or half of it while crouched.
    /// </summary>
    private float codeSpeed;
    /// <summary>
    /// Accumulated camera pitch in degrees, clamped to the range -90..90 in Update.
    /// </summary>
    private float camx;
    public bool agachado;
    public GameObject Puntero1;
    public GameObject Puntero2;
    public GameObject item;
    /// <summary>
    /// On a moving frame a crack plays with a chance of 1 in this value; 0 disables it, because
    /// Random.Range(0, 0) returns 0 and never 1.
    /// </summary>
    public int CrackingFloorChanse = 1000;
    public AudioClip[] CrackingFloorSounds;
    /// <summary>
    /// On touch devices, this transform's x and y position is read as the virtual joystick value.
    /// </summary>
    public Transform JoyTraductor;
    /// <summary>
    /// When true, movement, interaction and pause input are skipped, but the HUD checks and look
    /// rotation below still run.
    /// </summary>
    public bool dead;
    public GameObject SelectObject;
    public GameObject AgachadoObject;
    public GameObject DropObject;
    public GameObject Pausa;
    public UnityEngine.UI.Image AgachButton;
    public Sprite Agach1;
    public Sprite Agach2;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Re-read every frame so the Pause slider takes effect at once; defaults to 200.
        sen = PlayerPrefs.GetFloat("Sen", 200);
        float mousex = 0;
        float mousey = 0;

        if(!dead)
        {
            float hor = 0;
            float ver = 0;

            // Find only sees active objects, so input falls back to keyboard and mouse whenever no
            // active AndroidButtons object exists.
            if(GameObject.Find("AndroidButtons") == null)
            {
                hor = Input.GetAxis("Horizontal");
                ver = Input.GetAxis("Vertical");
                mousex = Input.GetAxis("Mouse X");
                mousey = Input.GetAxis("Mouse Y");
            }
            else if(JoyTraductor.position.x < -0.1f || JoyTraductor.position.x > 0.1f || JoyTraductor.position.y < -0.1f || JoyTraductor.position.y > 0.1f)
            {
                // Joystick values within ±0.1 on both axes act as a dead zone and leave hor and
                // ver at 0.
                hor = JoyTraductor.position.x;
                ver = JoyTraductor.position.y;

            }

            if (agachado)
            {
                AgachButton.sprite = Agach2;
            }
            else
            {
                AgachButton.sprite = Agach1;
            }

            if(agachado)
            {
                // Halving here makes codeSpeed/speed, sent to the animator below, equal 0.5
                // crouched and 1 standing.
                codeSpeed = speed / 2f;
            }
            else
            {
                codeSpeed = speed;
            }

            // C toggles crouch; Agacharse refuses to stand up without headroom.
            if(Input.GetKeyDown(KeyCode.C))
            {
                Agacharse();
            }

            // The camera eases 15% per frame toward a height of 0.75 or 2.5. The capsule switches
            // at once to height 1 centred at 0.5, or height 3 centred at 1.5, so its bottom stays
            // at the feet.
            if(agachado)
            {
                GameObject.Find("cam").transform.localPosition = Vector3.Lerp(GameObject.Find("cam").transform.localPosition, new Vector3(0, 0.75f, 0), 0.15f);
               ((CharacterController) GetComponent(typeof(CharacterController))).height = 1;
               ((CharacterController) GetComponent(typeof(CharacterController))).center = new Vector3(0, 0.5f, 0);
            }
            else
            {
                GameObject.Find("cam").transform.localPosition = Vector3.Lerp(GameObject.Find("cam").transform.localPosition, new Vector3(0, 2.5f, 0), 0.15f);
               ((CharacterController) GetComponent(typeof(CharacterController))).height = 3;
               ((CharacterController) GetComponent(typeof(CharacterController))).center = new Vector3(0, 1.5f, 0);
            }
            

            // Normalizing gives diagonals the same speed as straight moves, and any nonzero
            // joystick value moves at full codeSpeed. SimpleMove adds gravity and takes units per
            // second.
            Vector3 dir = transform.right * hor + transform.forward * ver;
           ((CharacterController) GetComponent(typeof(CharacterController))).SimpleMove(dir.normalized * codeSpeed);

            if(hor != 0 || ver != 0)
            {
                ((Animator) GameObject.Find("AnimCam").GetComponent(typeof(Animator))).SetFloat("speed", codeSpeed/speed);
                // Example: with 1000, each moving frame has a 1 in 1000 chance. A hit while
                // standing plays a random crack sound and moves MrMeatGo to the player's position.
                int nrand = Random.Range(0,CrackingFloorChanse);
                if(nrand == 1 && agachado == false)
                {
                    int soundIndex = Random.Range(0, CrackingFloorSounds.Length);
                   ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(CrackingFloorSounds[soundIndex]);
                    GameObject.Find("MrMeatGo").transform.position = transform.position;
                }
            }
            else
            {
                ((Animator) GameObject.Find("AnimCam").GetComponent(typeof(Animator))).SetFloat("speed", 0);
            }

	    // The item camera copies the main camera rotation. ObjectRot sits half a unit below the
	    // camera and trails its rotation by lerping 10% per frame.
	    GameObject.Find("ItemCam").transform.rotation = GameObject.Find("cam").transform.rotation;
	    GameObject.Find("ObjectCollectVisuals").transform.position = GameObject.Find("cam").transform.position + new Vector3(0, -0.5f, 0);
	    GameObject.Find("ObjectRot").transform.position = GameObject.Find("cam").transform.position + new Vector3(0, -0.5f, 0);
	    GameObject.Find("ObjectRot").transform.rotation = Quaternion.Lerp(GameObject.Find("ObjectRot").transform.rotation, GameObject.Find("cam").transform.rotation, 0.1f);
	    // ObjectCollectVisuals is placed by the camera and then moved to y 100 in the same frame,
	    // so it ends each Update there.
	    GameObject.Find("ObjectCollectVisuals").transform.position = new Vector3(0, 100, 0);

            RaycastHit hit = new RaycastHit();
            // Crosshair: Puntero2 shows while a "hand"-tagged collider is within 5 units ahead,
            // and Puntero1 shows otherwise.
            if(Physics.Raycast(GameObject.Find("cam").transform.position, GameObject.Find("cam").transform.forward, out hit, 5))
            {
                if(hit.transform.tag == "hand")
                {
                    Puntero1.SetActive(false);
                    Puntero2.SetActive(true);
                }
                else
                {
                    Puntero1.SetActive(true);
                    Puntero2.SetActive(false);
                }
            }
            else
            {
                Puntero1.SetActive(true);
                Puntero2.SetActive(false);
            }

            // Pausar disables this component, so no Update runs until Pause.Resume re-enables it.
            if(Input.GetKeyDown(KeyCode.Space))
            {
                DropItem();
            }
            if(Input.GetKeyDown(KeyCode.E))
            {
                PressE();
            }
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                Pausar();
            }

        }

        // These HUD checks run even when dead: the drop button shows only while an item is held.
        if(item != null)
        {
            DropObject.SetActive(true);
        }
        else
        {
            DropObject.SetActive(false);
        }

        // The crouch button hides only when crouched with something within 1.8 units above a point
        // 1 unit up, the same test Agacharse uses to stand.
        if(agachado == false)
        {
            AgachadoObject.SetActive(true);
        }
        else if(!Physics.Raycast(transform.position + new Vector3(0,1,0), Vector3.up, 1.8f))
        {
            AgachadoObject.SetActive(true);
        }
        else
        {
            AgachadoObject.SetActive(false);
        }

        RaycastHit hit2 = new RaycastHit();
        // This repeats the crosshair's 5-unit "hand" ray outside the dead check, so the select
        // button keeps updating.
        if(Physics.Raycast(GameObject.Find("cam").transform.position, GameObject.Find("cam").transform.forward, out hit2, 5))
        {
            if(hit2.transform.tag == "hand")
            {
                SelectObject.SetActive(true);
            }
            else
            {
                SelectObject.SetActive(false);
            }
        }
        else
        {
            SelectObject.SetActive(false);
        }



        // Touch look counts only moving touches inside esTaEnElRango's area, dividing the pixel
        // delta by 20. With two qualifying touches, the second overwrites the first.
        float mousex2 = 0;
        float mousey2 = 0;
        if(GameObject.Find("AndroidButtons") != null)
        {
            if(Input.touchCount == 1)
            {
                if(Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    if(esTaEnElRango(0))
                    {
                        mousex2 = Input.GetTouch(0).deltaPosition.x/20;
                        mousey2 = Input.GetTouch(0).deltaPosition.y/20;
                    }
                }
                else
                {
                    if(Input.GetTouch(0).phase == TouchPhase.Moved && esTaEnElRango(0))
                    {
                        mousex2 = Input.GetTouch(0).deltaPosition.x/20;
                        mousey2 = Input.GetTouch(0).deltaPosition.y/20;
                    }
                }
            }

            if(Input.touchCount > 1)
            {
                if(Input.GetTouch(0).phase == TouchPhase.Moved && esTaEnElRango(0))
                {
                    mousex2 = Input.GetTouch(0).deltaPosition.x/20;
                    mousey2 = Input.GetTouch(0).deltaPosition.y/20;
                }

                if(Input.GetTouch(1).phase == TouchPhase.Moved && esTaEnElRango(1))
                {
                    mousex2 = Input.GetTouch(1).deltaPosition.x/20;
                    mousey2 = Input.GetTouch(1).deltaPosition.y/20;
                }

            }
        }


        // Yaw turns the whole body and pitch only the cam. Both scale by deltaTime and sen; at sen
        // 200 and 60 fps, a mouse delta of 1 yaws about 3.3 degrees.
        transform.Rotate(new Vector3(0, mousex + mousex2, 0) * Time.deltaTime * sen);
        camx -= (mousey + mousey2) * Time.deltaTime * sen;

        // The negated comparisons also catch NaN, which fails the first test and becomes -90.
        if(!(camx >= -90))
        {
            camx = -90;
        }
        if(!(camx <= 90))
        {
            camx = 90;
        }
        GameObject.Find("cam").transform.localRotation = Quaternion.Euler(camx, 0, 0);
    }

    /// <summary>
    /// Crouching is always allowed. Standing is refused while a 1.8-unit upward ray from 1 unit
    /// above the origin hits something, so the player can't stand into a low ceiling.
    /// </summary>
    public virtual void Agacharse()
    {
        if(agachado == false)
        {
            agachado = true;
        }
        else if(Physics.Raycast(transform.position + new Vector3(0, 1, 0), Vector3.up, 1.8f) == false)
        {
            agachado = false;

        }
    }

    /// <summary>
    /// True for touches in the right half of the screen and below the top third. On a 1920x1080
    /// screen, x must exceed 960 and y must be under 720, with y counted from the bottom.
    /// </summary>
    public virtual bool esTaEnElRango(int index)
    {
        if(!(Input.GetTouch(index).position.x <= Screen.width/2) && !(Input.GetTouch(index).position.y >= Screen.height - Screen.height/3))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Shows the Pause menu, freezes time and disables MrMeat and this component; Pause.Resume
    /// reverses each step.
    /// </summary>
    public virtual void Pausar()
    {
        Pausa.SetActive(true);
        Time.timeScale = 0;
        if(GameObject.Find("Mr_Meat"))
        {
            ((MrMeat) GameObject.Find("Mr_Meat").GetComponent(typeof(MrMeat))).enabled = false;
        }
        this.enabled = false;
    }

    /// <summary>
    /// Each component check runs in turn, so one object can trigger several of them. Candado gets
    /// the held item's name, or an empty string. FinalDoor loads EndScene only when the item's name
    /// equals itemNeed. Cable activates on a name matching objectNeed and destroys the item first
    /// if QuitarItem is set.
    /// </summary>
    public virtual void PressE()
    {
        RaycastHit hit = new RaycastHit();
        if(Physics.Raycast(GameObject.Find("cam").transform.position, GameObject.Find("cam").transform.forward, out hit, 5))
        {
            if(hit.transform.tag == "hand")
            {

                if(hit.transform.gameObject.GetComponent(typeof(Cajon)))
                {
                    ((Cajon) hit.transform.gameObject.GetComponent(typeof(Cajon))).OpenCajon();
                }

                if(hit.transform.gameObject.GetComponent(typeof(Door)))
                {
                    ((Door) hit.transform.gameObject.GetComponent(typeof(Door))).Abrir();
                }

                if(hit.transform.gameObject.GetComponent(typeof(Candado)))
                {
                    if(item != null)
                    {
                        ((Candado) hit.transform.gameObject.GetComponent(typeof(Candado))).Abrir(item.name);
                    }
                    else
                    {
                        ((Candado) hit.transform.gameObject.GetComponent(typeof(Candado))).Abrir(string.Empty); 
                    }
                }

                if(hit.transform.gameObject.GetComponent(typeof(FinalDoor)))
                {
                    if(item != null)
                    {
                        if(item.name == ((FinalDoor) hit.transform.gameObject.GetComponent(typeof(FinalDoor))).itemNeed)
                        {
                            Application.LoadLevel(((FinalDoor) hit.transform.gameObject.GetComponent(typeof(FinalDoor))).EndScene);
                        }
                    }
                }

                if(hit.transform.gameObject.GetComponent(typeof(Cable)))
                {
                    if(item != null)
                    {
                        if(item.name == ((Cable) hit.transform.gameObject.GetComponent(typeof(Cable))).objectNeed)
                        {
                            if(((Cable) hit.transform.gameObject.GetComponent(typeof(Cable))).QuitarItem)
                            {
                                Destroy(item);
                            }
                            ((Cable) hit.transform.gameObject.GetComponent(typeof(Cable))).Activar();
                        }
                    }
                }

                if(hit.transform.gameObject.GetComponent(typeof(Item)))
                {
                    // A held item is dropped first; DropItem always clears item, so the pickup
                    // below then runs.
                    if(item != null)
                    {
                        DropItem();
                    }
                    if(item == null)
                    {
                        ((AudioSource) GetComponent(typeof(AudioSource))).Play();
                        // Snapping to ObjectPos and parenting there keeps the item in the held
                        // position as the player moves.
                        hit.transform.position = GameObject.Find("ObjectPos").transform.position;
                        hit.transform.rotation = GameObject.Find("ObjectPos").transform.rotation;
                        hit.transform.SetParent(GameObject.Find("ObjectPos").transform);
                        item = hit.transform.gameObject;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unparents the held item, calls its Reset, places it a quarter unit in front of the camera
    /// and pushes it forward with force 500. The item is expected to carry Item and Rigidbody
    /// components.
    /// </summary>
    public virtual void DropItem()
    {
        if(item != null)
        {
            GameObject.Find("ObjectCollectVisuals").transform.position = GameObject.Find("cam").transform.position + new Vector3(0, -0.5f, 0);
            item.transform.SetParent(null);
            ((Item) item.GetComponent(typeof(Item))).Reset();
            item.transform.position = GameObject.Find("cam").transform.position + GameObject.Find("cam").transform.forward/4;
            ((Rigidbody) item.GetComponent(typeof(Rigidbody))).AddForce(GameObject.Find("cam").transform.forward * 500);
            item = null;
            GameObject.Find("ObjectCollectVisuals").transform.position = new Vector3(0, 100 ,0);
        }
    }
	public virtual void Main(){}
}
