/*
 * Holds the player's progression and inventory as a singleton: level, experience, upgrade points,
 * money, four stat caps and item counts. All values persist in PlayerPrefs under keys suffixed
 * with charName. Awake loads and clamps them, pushes the stats into ThirdPersonCharacter and
 * CharLife, then saves every 3 seconds after a 10 second delay. The Max_* setters write into those
 * components at once, so tpc and clf must be set before they are used. AddExp handles level-ups
 * and pauses the game until ClosePanelNewLevel.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class CharParameters : MonoBehaviour
{
    /// <summary>
    /// Stored level is clamped to at least 1 on load.
    /// </summary>
    private int level = 1;
    private  int expirence = 0;
    public GameObject PanelNewLevel;

    public ThirdPersonCharacter tpc;
    public CharLife clf;

    public int Expirence
    {
        get { return expirence; }
    }
    /// <summary>
    /// Gains 5 per level-up; the public setter lets other code spend it.
    /// </summary>
    private int expirencePoints = 0;

    public int ExpirencePoints
    {
        get { return expirencePoints; }
        set { this.expirencePoints = value; }
    }

    public int Level
    {
        get { return level; }
    }

    public int Money
    {
        get { return money;}
        set { money = value; }
    }

    /// <summary>
    /// Becomes the animation speed multiplier; loaded values are clamped to 1–2.
    /// </summary>
    public float Max_speed
    {
        get { return max_speed; }
        set
        {
            max_speed = value;
            this.tpc.m_AnimSpeedMultiplier = max_speed;

        }
    }

    /// <summary>
    /// Copied into strangthParam; loaded values are clamped to 1–10.
    /// </summary>
    public float Max_strangth
    {
        get { return max_strangth; }
        set
        {
            max_strangth = value;
            this.tpc.strangthParam = max_strangth;
        }
    }

    /// <summary>
    /// Setting it also refills current stamina to the new cap, which AIChar-style checks compare
    /// against 0.1. Loaded values are clamped to 1–5.
    /// </summary>
    public float Max_stamina
    {
        get { return max_stamina; }
        set
        {
            max_stamina = value;
            this.tpc.staminaParam = max_stamina;
        }
    }
    

    /// <summary>
    /// Setting it also resets current health: Max_health 3 gives lifes 300. Loaded values are
    /// clamped to 1–1000.
    /// </summary>
    public float Max_health
    {
        get { return max_health; }
        set
        {
            max_health = value;
            this.clf.lifes = max_health * 100f;
        }
    }


    private int money = 0;
    /// <summary>
    /// Has no public accessor, but still round-trips through PlayerPrefs.
    /// </summary>
    private int moneyPremium = 0;
    
    private float max_speed = 1;
    private float max_strangth = 1;
    private float max_stamina = 1;
    private float max_health = 1;

    /// <summary>
    /// Inventory counts are loaded and saved as raw integers with no clamping.
    /// </summary>
    private int inventarKnife = 0;
    private int inventarDEgal = 0;
    private int inventarShotgun = 0;
    private int inventarAk47 = 0;
    private int inventarRPG = 0;
    private int inventarPatronsPistol = 0;
    private int inventarPatronsShotgun = 0;
    private int inventarPatronsVintovka = 0;
    private int inventarPatronsRockets = 0;
    private  int inventarArmor = 0;
    private int inventarAids = 0;
    private int inventarEnergetics = 0;

    public int InventarKnife
    {
        get { return inventarKnife; }
        set { inventarKnife = value; }
    }

    public int InventarDEgal
    {
        get { return inventarDEgal; }
        set { inventarDEgal = value; }
    }

    public int InventarShotgun
    {
        get { return inventarShotgun; }
        set { inventarShotgun = value; }
    }

    public int InventarAk47
    {
        get { return inventarAk47; }
        set { inventarAk47 = value; }
    }

    public int InventarRPG
    {
        get { return inventarRPG; }
        set { inventarRPG = value; }
    }

    public int InventarPatronsPistol
    {
        get { return inventarPatronsPistol; }
        set { inventarPatronsPistol = value; }
    }

    public int InventarPatronsShotgun
    {
        get { return inventarPatronsShotgun; }
        set { inventarPatronsShotgun = value; }
    }

    public int InventarPatronsVintovka
    {
        get { return inventarPatronsVintovka; }
        set { inventarPatronsVintovka = value; }
    }

    public int InventarPatronsRockets
    {
        get { return inventarPatronsRockets; }
        set { inventarPatronsRockets = value; }
    }

    public int InventarArmor
    {
        get { return inventarArmor; }
        set { inventarArmor = value; }
    }

    public int InventarAids
    {
        get { return inventarAids; }
        set { inventarAids = value; }
    }

    public int InventarEnergetics
    {
        get { return inventarEnergetics; }
        set { inventarEnergetics = value; }
    }

    /// <summary>
    /// Every PlayerPrefs key ends with this name, so a different name reads and writes a separate
    /// save.
    /// </summary>
    private string charName = "WhiteMan";


    /// <summary>
    /// Set in Awake, so with several instances the last one to wake is the one others reach.
    /// </summary>
    public static CharParameters inst;
    private void Awake()
    {
        tpc = GetComponent<ThirdPersonCharacter>();
        clf = GetComponent<CharLife>();

        inst = this;
        // Loading comes before the component pushes below, so the components receive saved values
        // rather than field defaults.
        LoadParams();
        if (tpc)
        {
            tpc.staminaParam = max_stamina;
            tpc.strangthParam = max_strangth;
            tpc.m_AnimSpeedMultiplier = max_speed;
        }
        if(clf)
            clf.lifes = max_health*100f;
        // SaveParams is private and is reached only by this name-based invoke.
        InvokeRepeating("SaveParams", 10, 3);
    }
    void Update()
    {
        // Pressing O grants 500 experience through the same path as kills.
        if (Input.GetKeyDown(KeyCode.O))
        {
            AddExp(500);
        }
    }

    public void AddExp(int count)
    {
        this.expirence += count;
        ShowAddedExp.inst.ShowAddedExpText(count);
        // Experience is cumulative and the threshold is level² × 100: 100 to leave level 1, 400
        // for level 2, 900 for level 3. Only one level is gained per call, so from level 1 with 0
        // experience, AddExp(500) reaches level 2 only.
        if (this.expirence >= inst.Level*inst.Level * 100)
        {
             this.level++;
            this.expirencePoints += 5;
            PanelNewLevel.SetActive(true);
            // The game stays paused until ClosePanelNewLevel.
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Closes PanelNewLevel and lets the game run again; the panel's close button calls it.
    /// </summary>
    public void ClosePanelNewLevel()
    {
        PanelNewLevel.SetActive(false);
        Time.timeScale = 1;
    }

    void LoadParams()
    {
        // PlayerPrefs returns 0 for missing keys. On a first run the clamps therefore give level 1
        // and stats of 1, and other values stay 0.
        this.expirence = PlayerPrefs.GetInt("expirence" + charName);
        this.expirencePoints = PlayerPrefs.GetInt("expirencePoints" + charName);
        this.level = Mathf.Clamp( PlayerPrefs.GetInt("level" + charName), 1, 99999);
        this.money = PlayerPrefs.GetInt("money" + charName);
        this.moneyPremium = PlayerPrefs.GetInt("moneyPremium" + charName);
        // Keeps experience between 0 and 2,000,000,000 so later additions stay inside int range.
        expirence = Mathf.Clamp(expirence, 0, 2000000000);
        this.max_speed = Mathf.Clamp(PlayerPrefs.GetFloat("max_speed" + charName), 1f, 2);
        this.max_strangth = Mathf.Clamp(PlayerPrefs.GetFloat("max_strangth" + charName), 1f,10);
        this.max_stamina = Mathf.Clamp(PlayerPrefs.GetFloat("max_stamina" + charName), 1f, 5);
        this.max_health = Mathf.Clamp(PlayerPrefs.GetFloat("max_health" + charName), 1f, 1000f);

        inventarKnife = PlayerPrefs.GetInt("inventarKnife" + charName);
        inventarDEgal = PlayerPrefs.GetInt("inventarDEgal" + charName);
        inventarShotgun = PlayerPrefs.GetInt("inventarShotgun" + charName);
        inventarAk47 = PlayerPrefs.GetInt("inventarAk47" + charName);
        inventarRPG = PlayerPrefs.GetInt("inventarRPG" + charName);
        inventarPatronsPistol = PlayerPrefs.GetInt("inventarPatronsPistol" + charName);
        inventarPatronsShotgun = PlayerPrefs.GetInt("inventarPatronsShotgun" + charName);
        inventarPatronsVintovka = PlayerPrefs.GetInt("inventarPatronsVintovka" + charName);
        inventarPatronsRockets = PlayerPrefs.GetInt("inventarPatronsRockets" + charName);
        inventarArmor = PlayerPrefs.GetInt("inventarArmor" + charName);
        inventarAids = PlayerPrefs.GetInt("inventarAids" + charName);
        inventarEnergetics = PlayerPrefs.GetInt("inventarEnergetics" + charName);
    }

    /// <summary>
    /// Uses exactly the keys LoadParams reads; a new persisted field needs the same key in both
    /// methods.
    /// </summary>
    void SaveParams()
    {
        PlayerPrefs.SetInt("expirence" + charName, expirence);
        PlayerPrefs.SetInt("expirencePoints" + charName, expirencePoints);
        PlayerPrefs.SetInt("level" + charName, level);
        PlayerPrefs.SetInt("money" + charName, money);
        PlayerPrefs.SetInt("moneyPremium" + charName, moneyPremium);

        PlayerPrefs.SetFloat("max_speed" + charName, max_speed);
        PlayerPrefs.SetFloat("max_strangth" + charName, max_strangth);
        PlayerPrefs.SetFloat("max_stamina" + charName, max_stamina);
        PlayerPrefs.SetFloat("max_health" + charName, max_health);

        PlayerPrefs.SetInt("inventarKnife" + charName, inventarKnife);
        PlayerPrefs.SetInt("inventarDEgal" + charName, inventarDEgal);
        PlayerPrefs.SetInt("inventarShotgun" + charName, inventarShotgun);
        PlayerPrefs.SetInt("inventarAk47" + charName, inventarAk47);
        PlayerPrefs.SetInt("inventarRPG" + charName, inventarRPG);
        PlayerPrefs.SetInt("inventarPatronsPistol" + charName, inventarPatronsPistol);
        PlayerPrefs.SetInt("inventarPatronsShotgun" + charName, inventarPatronsShotgun);
        PlayerPrefs.SetInt("inventarPatronsVintovka" + charName, inventarPatronsVintovka);
        PlayerPrefs.SetInt("inventarPatronsRockets" + charName, inventarPatronsRockets);
        PlayerPrefs.SetInt("inventarArmor" + charName, inventarArmor);
        PlayerPrefs.SetInt("inventarAids" + charName, inventarAids);
        PlayerPrefs.SetInt("inventarEnergetics" + charName, inventarEnergetics);;
    }
}
