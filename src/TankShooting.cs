/*
 * Fires shells in bursts from m_FireTransform. Fire or Fire2 schedules a firing method and a label
 * flasher every 0.1 s, and Fireee cancels all four and hides canvassound. Each shot spawns m_Shell
 * at the fire point, sets its velocity along the fire direction and parents it under the scene
 * object named BulletsPrefabs. The static whengameover flag, cleared in Start, blocks starting and
 * continuing fire, and while it is set Update keeps canvassound hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class TankShooting : MonoBehaviour
{
    public Rigidbody m_Shell;           
    public Transform m_FireTransform; 
    public AudioSource m_ShootingAudio;  
    public AudioClip m_FireClip;
    GameObject BulletsPrefabs;
    string m_FireButton;                 
    float m_CurrentLaunchForce;
    float m_ChargeSpeed;              
    bool m_Fired;
    public int m_PlayerNumber = 1;              
    public float m_MinLaunchForce = 15f;        
    public float m_MaxLaunchForce = 30f;        
    public float m_MaxChargeTime = 0.75f;
    int count = 1;
    public GameObject ExplosionGameObject;
    public ParticleSystem m_ExplosionParticles;
    Rigidbody shellInstance;
    /// <summary>
    /// Static, so one assignment stops every instance at once; each instance's Start resets it to
    /// false.
    /// </summary>
    public static bool whengameover;
    public GameObject canvassound;
    public void Fireee()
    {
        CancelInvoke("Firing");
        CancelInvoke("FlashLabel");
        CancelInvoke("Firing2");
        CancelInvoke("FlashLabel2");
        canvassound.SetActive(false);
    }
    private void OnEnable()
    {
        // When the tank is turned on, reset the launch force
        m_CurrentLaunchForce = m_MinLaunchForce;
    }
    void Start()
    {
        whengameover = false;
        // Found by name once; the firing methods need this object in the scene to parent their
        // shells under it.
        BulletsPrefabs = GameObject.Find("BulletsPrefabs");
        m_FireButton = "Fire" + m_PlayerNumber;

        m_ChargeSpeed = (m_MaxLaunchForce - m_MinLaunchForce) / m_MaxChargeTime;
    }
    void Firing()
    {
        if(whengameover==false)
        {
            m_Fired = true;
            shellInstance = Instantiate(m_Shell, m_FireTransform.position, m_FireTransform.rotation);
            // Velocity is set directly, so the shell's mass does not change its launch speed.
            // Shots leave at m_MinLaunchForce, 15 by default, since the force is reset to that
            // after every shot and on enable.
            shellInstance.velocity = m_CurrentLaunchForce * m_FireTransform.forward;
            m_CurrentLaunchForce = m_MinLaunchForce;
            shellInstance.transform.parent = BulletsPrefabs.transform;
        }
    }
    void Firing2()
    {
     if(whengameover==false)
        {
            m_Fired = true;
            shellInstance = Instantiate(m_Shell, m_FireTransform.position, m_FireTransform.rotation);
            shellInstance.velocity = m_CurrentLaunchForce * m_FireTransform.forward;
            m_CurrentLaunchForce = m_MinLaunchForce;
            shellInstance.transform.parent = BulletsPrefabs.transform;
        }
    }
   public void Fire()
    {
        if(whengameover==false)
        {
            // CancelInvoke by name in Fireee removes every pending repeat of this method, however
            // many Fire calls added one.
            InvokeRepeating("Firing", 0.1f, 0.1f);
            InvokeRepeating("FlashLabel", 0.1f, 0.1f);
          
        }
        }
    void FlashLabel()
    {
        if(whengameover==false)
        {
            // Toggling every 0.1 s makes canvassound blink at 5 on-off cycles per second while
            // firing.
            if (canvassound.activeInHierarchy)
            {
                canvassound.SetActive(false);

            }
            else
            {
                canvassound.SetActive(true);
            }
        }
    }
    public void Fire2()
    {
        if(whengameover==false)
        {
            InvokeRepeating("Firing2", 0.1f, 0.1f);
            InvokeRepeating("FlashLabel2", 0.1f, 0.1f);
         
        }
    }
    void FlashLabel2()
    {
        if(whengameover==false)
        {
            if (canvassound.activeInHierarchy)
            {
                canvassound.SetActive(false);

            }
            else
            {
                canvassound.SetActive(true);
            }
        }
    }
   void Update()
    {
        // Once the flag is set the flashers stop toggling, which may leave canvassound on; this
        // hides it every frame.
        if(whengameover==true)
        {
            canvassound.SetActive(false);
        }
    }
}
