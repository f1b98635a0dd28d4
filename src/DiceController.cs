/*
 * Runs an automated three-dice round loop whose phase is stored in the object's own tag. While the
 * tag is "XocDia", Update counts timecountup down during PLAY (or a click on this object acts at
 * once) and then calls DoXiNgau. DoXiNgau switches the tag to "MoDia", lowers the lid and rolls
 * three random faces into num. While the tag is "MoDia", Update counts timecount down and then
 * calls MoXiNgau, which lifts the lid, settles bets on num through GameController and switches the
 * tag back. The public BaXiNgau, Tong, BoCap and HaiXiNgau methods overwrite num and the sprites
 * with chosen faces, so whatever they set last before opening is what gets settled.
 */
using DG.Tweening;
using UnityEngine;

public class DiceController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the object that wakes last is the one every caller reaches.
    /// </summary>
    public static DiceController Instance;
    public BotController botController;
    /// <summary>
    /// Face values 1 to 6 for the three dice, read by MoXiNgau when settling; allocated in Start,
    /// so it is null before Start has run.
    /// </summary>
    public int[] num;
    /// <summary>
    /// Indexed by face value minus one, so it needs six entries ordered from face 1 to face 6.
    /// </summary>
    public Sprite[] diceSprite;
    /// <summary>
    /// At least three renderers are needed; indexes 1 and 2 are also the ones moved apart and back
    /// in PhongToXiNgau and PhongNhoXiNgau.
    /// </summary>
    public SpriteRenderer[] diceView;

    public Sprite[] btnSprite;

    public GameObject btnLac;
    public GameObject btnMo;
    public GameObject txt_NhaCai;
    public GameObject txt_HayDatCuoc;
    /// <summary>
    /// Its child at index 1 is the lid tweened down to y 4 before shaking and up to y 8 on opening;
    /// the whole object is what gets shaken.
    /// </summary>
    public GameObject lacxingau;

    /// <summary>
    /// Seconds left in the "MoDia" phase before the dice open by themselves; MoXiNgau resets it to
    /// 16.
    /// </summary>
    public float timecount = 16f;
    public TextMesh TimeText;
    public ParticleSystem firework;

    /// <summary>
    /// Seconds left in the "XocDia" phase before the next shake starts by itself; it starts at 2
    /// here and DoXiNgau sets it to 4 for every later round.
    /// </summary>
    public float timecountup;
    public bool isBtn;
    private void Awake()
    {
        Instance = this;
        timecountup = 2f;
    }
    void Start()
    {
        num = new int[3];
    }

    // Update is called once per frame
    void Update()
    {
        // Exactly one phase timer runs per frame, chosen by the tag; a timer already at 0 stops
        // ticking until MoXiNgau or DoXiNgau refills it.
        if(timecount > 0 && gameObject.tag == "MoDia")
        {
            CountDown();
        }
        if (timecountup > 0 && gameObject.tag == "XocDia")
        {
            CountUp();
        }
    }
    public int SoNgauNhien()
    {
        // The integer overload of Random.Range excludes its upper bound, so this returns 1 through
        // 6.
        return Random.Range(1, 7);
    }

    /// <summary>
    /// Picks one face and shows it on all three dice, so the result is always a triple.
    /// </summary>
    public void BaXiNgauGiongNhau()
    {
        int k = Random.Range(1, 7);
        for (int i = 0; i < 3; i++)
        {
            num[i] = k;
            diceView[i].sprite = diceSprite[num[i] - 1];
            // Rotate is relative, so each call adds 0 to 360 degrees to the angle the die already
            // has instead of setting a fresh angle.
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Each BaXiNgauN method shows face N on all three dice; for example BaXiNgau4 leaves num as 4,
    /// 4, 4.
    /// </summary>
    public void BaXiNgau1()
    {
        for (int i = 0; i < 3; i++)
        {
            num[i] = 1;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BaXiNgau2()
    {
        for (int i = 0; i < 3; i++)
        {
            num[i] = 2;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BaXiNgau3()
    {
        for (int i = 0; i < 3; i++)
        {
            num[i] = 3;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BaXiNgau4()
    {
        for (int i = 0; i < 3; i++)
        {
            num[i] = 4;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BaXiNgau5()
    {
        for (int i = 0; i < 3; i++)
        {
            num[i] = 5;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BaXiNgau6()
    {
        for (int i = 0; i < 3; i++)
        {
            num[i] = 6;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Only one layout gives a total of 4 here, so num is always 1, 1, 2.
    /// </summary>
    public void Tong4()
    {
        num[0] = 1;
        num[1] = 1;
        num[2] = 2;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void Tong5()
    {
        num[0] = 1;
        num[1] = 2;
        num[2] = 2;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Random.value lies in 0 to 1; a value of 0.5 fails the first test and passes the second,
    /// giving 1, 2, 3. Each of the three layouts comes up about a third of the time, and every one
    /// sums to 6.
    /// </summary>
    public void Tong6()
    {
        float a = Random.value;

        if (a < 0.34f)
        {
            num[0] = 1;
            num[1] = 1;
            num[2] = 4;
        }
        else if (a >= 0.34f && a < 0.68f)
        {
            num[0] = 1;
            num[1] = 2;
            num[2] = 3;
        }
        else
        {
            num[0] = 2;
            num[1] = 2;
            num[2] = 2;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }

    /// <summary>
    /// Cut points at 0.26, 0.51 and 0.76 give shares of about 26, 25, 25 and 24 percent to four
    /// layouts that each sum to 7.
    /// </summary>
    public void Tong7()
    {
        float a = Random.value;

        if (a < 0.26f)
        {
            num[0] = 1;
            num[1] = 1;
            num[2] = 5;
        }
        else if (a >= 0.26f && a < 0.51f)
        {
            num[0] = 1;
            num[1] = 2;
            num[2] = 4;
        }
        else if (a >= 0.51f && a < 0.76f)
        {
            num[0] = 1;
            num[1] = 3;
            num[2] = 3;
        }
        else
        {
            num[0] = 2;
            num[1] = 2;
            num[2] = 3;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }

    /// <summary>
    /// Five layouts summing to 8 split the range at 0.21, 0.41, 0.61 and 0.81; for example a = 0.7
    /// gives 2, 2, 4.
    /// </summary>
    public void Tong8()
    {
        float a = Random.value;

        if (a < 0.21f)
        {
            num[0] = 1;
            num[1] = 1;
            num[2] = 6;
        }
        else if (a >= 0.21f && a < 0.41f)
        {
            num[0] = 1;
            num[1] = 2;
            num[2] = 5;
        }
        else if (a >= 0.41f && a < 0.61f)
        {
            num[0] = 1;
            num[1] = 3;
            num[2] = 4;
        }
        else if (a >= 0.61 && a < 0.81)
        {
            num[0] = 2;
            num[1] = 2;
            num[2] = 4;

        }
        else
        {
            num[0] = 2;
            num[1] = 3;
            num[2] = 3;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }

    /// <summary>
    /// The first five layouts each take 0.16 of the range and the last one, 3, 3, 3, takes the
    /// remaining 0.2; all of them sum to 9.
    /// </summary>
    public void Tong9()
    {
        float a = Random.value;

        if (a < 0.16f)
        {
            num[0] = 1;
            num[1] = 2;
            num[2] = 6;
        }
        else if (a >= 0.16f && a < 0.32f)
        {
            num[0] = 1;
            num[1] = 3;
            num[2] = 5;
        }
        else if (a >= 0.32f && a < 0.48f)
        {
            num[0] = 1;
            num[1] = 4;
            num[2] = 4;
        }
        else if (a >= 0.48 && a < 0.64f)
        {
            num[0] = 2;
            num[1] = 2;
            num[2] = 5;

        }
        else if (a >= 0.64f && a < 0.8f)
        {
            num[0] = 2;
            num[1] = 3;
            num[2] = 4;
        }
        else
        {
            num[0] = 3;
            num[1] = 3;
            num[2] = 3;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }

    /// <summary>
    /// Same six-way split as Tong9; a value of 0.9 reaches the last branch, giving 3, 4, 3, which
    /// still sums to 10.
    /// </summary>
    public void Tong10()
    {
        float a = Random.value;

        if (a < 0.16f)
        {
            num[0] = 1;
            num[1] = 3;
            num[2] = 6;
        }
        else if (a >= 0.16f && a < 0.32f)
        {
            num[0] = 1;
            num[1] = 4;
            num[2] = 5;
        }
        else if (a >= 0.32f && a < 0.48f)
        {
            num[0] = 2;
            num[1] = 4;
            num[2] = 4;
        }
        else if (a >= 0.48 && a < 0.64f)
        {
            num[0] = 2;
            num[1] = 2;
            num[2] = 6;

        }
        else if (a >= 0.64f && a < 0.8f)
        {
            num[0] = 2;
            num[1] = 3;
            num[2] = 5;
        }
        else
        {
            num[0] = 3;
            num[1] = 4;
            num[2] = 3;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }

    /// <summary>
    /// Same six-way split as Tong9; for example a = 0.5 gives 2, 4, 5, which sums to 11.
    /// </summary>
    public void Tong11()
    {
        float a = Random.value;

        if (a < 0.16f)
        {
            num[0] = 1;
            num[1] = 4;
            num[2] = 6;
        }
        else if (a >= 0.16f && a < 0.32f)
        {
            num[0] = 1;
            num[1] = 5;
            num[2] = 5;
        }
        else if (a >= 0.32f && a < 0.48f)
        {
            num[0] = 2;
            num[1] = 3;
            num[2] = 6;
        }
        else if (a >= 0.48 && a < 0.64f)
        {
            num[0] = 2;
            num[1] = 4;
            num[2] = 5;

        }
        else if (a >= 0.64f && a < 0.8f)
        {
            num[0] = 3;
            num[1] = 3;
            num[2] = 5;
        }
        else
        {
            num[0] = 3;
            num[1] = 4;
            num[2] = 4;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Same six-way split as Tong9; the last branch, taken when a is 0.8 or more, shows 4, 4, 4.
    /// </summary>
    public void Tong12()
    {
        float a = Random.value;

        if (a < 0.16f)
        {
            num[0] = 1;
            num[1] = 5;
            num[2] = 6;
        }
        else if (a >= 0.16f && a < 0.32f)
        {
            num[0] = 2;
            num[1] = 4;
            num[2] = 6;
        }
        else if (a >= 0.32f && a < 0.48f)
        {
            num[0] = 2;
            num[1] = 5;
            num[2] = 5;
        }
        else if (a >= 0.48 && a < 0.64f)
        {
            num[0] = 3;
            num[1] = 3;
            num[2] = 6;

        }
        else if (a >= 0.64f && a < 0.8f)
        {
            num[0] = 3;
            num[1] = 4;
            num[2] = 5;
        }
        else
        {
            num[0] = 4;
            num[1] = 4;
            num[2] = 4;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Same five-way split as Tong8; the 0.41 to 0.61 branch stores 6, 3, 4, out of ascending
    /// order, but it still sums to 13.
    /// </summary>
    public void Tong13()
    {
        float a = Random.value;
        if (a < 0.21f)
        {
            num[0] = 1;
            num[1] = 6;
            num[2] = 6;
        }
        else if (a >= 0.21f && a < 0.41f)
        {
            num[0] = 2;
            num[1] = 5;
            num[2] = 6;
        }
        else if (a >= 0.41f && a < 0.61f)
        {
            num[0] = 6;
            num[1] = 3;
            num[2] = 4;
        }
        else if (a >= 0.61 && a < 0.81)
        {
            num[0] = 3;
            num[1] = 5;
            num[2] = 5;

        }
        else
        {
            num[0] = 4;
            num[1] = 4;
            num[2] = 5;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Same four-way split as Tong7; every layout sums to 14, for example 4, 5, 5 when a = 0.6.
    /// </summary>
    public void Tong14()
    {
        float a = Random.value;

        if (a < 0.26f)
        {
            num[0] = 2;
            num[1] = 6;
            num[2] = 6;
        }
        else if (a >= 0.26f && a < 0.51f)
        {
            num[0] = 3;
            num[1] = 5;
            num[2] = 6;
        }
        else if (a >= 0.51f && a < 0.76f)
        {
            num[0] = 4;
            num[1] = 5;
            num[2] = 5;
        }
        else
        {
            num[0] = 4;
            num[1] = 4;
            num[2] = 6;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Same three-way split as Tong6; a of 0.68 or more gives the triple 5, 5, 5.
    /// </summary>
    public void Tong15()
    {
        float a = Random.value;
        if(a < 0.34f)
        {
            num[0] = 3;
            num[1] = 6;
            num[2] = 6;
        }
        else if (a >= 0.34f && a < 0.68f)
        {
            num[0] = 4;
            num[1] = 5;
            num[2] = 6;
        }
        else
        {
            num[0] = 5;
            num[1] = 5;
            num[2] = 5;
        }

        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Tong16 and Tong17 each have a single layout: 5, 5, 6 here and 5, 6, 6 below.
    /// </summary>
    public void Tong16()
    {
        num[0] = 5;
        num[1] = 5;
        num[2] = 6;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void Tong17()
    {
        num[0] = 5;
        num[1] = 6;
        num[2] = 6;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Each BoCapX_Y method writes X into num[0] and Y into num[2] and leaves num[1] as it was.
    /// After a roll of 4, 6, 2, BoCap1_2 gives 1, 6, 2. All three sprites are then redrawn from
    /// num.
    /// </summary>
    public void BoCap1_2()
    {
        num[0] = 1;
        num[2] = 2;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap1_3()
    {
        num[0] = 1;
        num[2] = 3;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap1_4()
    {
        num[0] = 1;
        num[2] = 4;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap1_5()
    {
        num[0] = 1;
        num[2] = 5;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap1_6()
    {
        num[0] = 1;
        num[2] = 6;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap2_3()
    {
        num[0] = 2;
        num[2] = 3;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap2_4()
    {
        num[0] = 2;
        num[2] = 4;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap2_5()
    {
        num[0] = 2;
        num[2] = 5;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap2_6()
    {
        num[0] = 2;
        num[2] = 6;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap3_4()
    {
        num[0] = 3;
        num[2] = 4;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap3_5()
    {
        num[0] = 3;
        num[2] = 5;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap3_6()
    {
        num[0] = 3;
        num[2] = 6;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap4_5()
    {
        num[0] = 4;
        num[2] = 5;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap4_6()
    {
        num[0] = 4;
        num[2] = 6;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void BoCap5_6()
    {
        num[0] = 5;
        num[2] = 6;
        for (int i = 0; i < 3; i++)
        {
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Each HaiXiNgauN method sets only the first two dice to face N; num[2] and its sprite keep
    /// their current value.
    /// </summary>
    public void HaiXiNgau1()
    {
        for (int i = 0; i < 2; i++)
        {
            num[i] = 1;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void HaiXiNgau2()
    {
        for (int i = 0; i < 2; i++)
        {
            num[i] = 2;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void HaiXiNgau3()
    {
        for (int i = 0; i < 2; i++)
        {
            num[i] = 3;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void HaiXiNgau4()
    {
        for (int i = 0; i < 2; i++)
        {
            num[i] = 4;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void HaiXiNgau5()
    {
        for (int i = 0; i < 2; i++)
        {
            num[i] = 5;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    public void HaiXiNgau6()
    {
        for (int i = 0; i < 2; i++)
        {
            num[i] = 6;
            diceView[i].sprite = diceSprite[num[i] - 1];
            diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
        }
    }
    /// <summary>
    /// Starts a round: it clears the round totals, flips the phase to "MoDia" and shrinks the dice.
    /// It then lowers the lid over 0.5 s and shakes 0.6 s later.
    /// </summary>
    public void DoXiNgau()
    {
        GameController.instance.TongTien = 0;
        // Bot state is reset only when a BotController is assigned; the round still runs without
        // one.
        if (botController != null) botController.ResetAll();
        // Flipping the tag here makes Update switch from CountUp to CountDown on the next frame,
        // and DoiHinhBTN below reads the new tag.
        if (gameObject.tag == "XocDia")
        {
            gameObject.tag = "MoDia";
        }

        PhongNhoXiNgau();
        DoiHinhBTN();
        // This refill is what the next "XocDia" phase counts down from, giving 4 seconds after
        // each opening.
        timecountup = 4f;
        UiController.instance.score = 0;
        lacxingau.transform.GetChild(1).transform.DOMove(new Vector3(4.2f,4f,-3f), 0.5f);
        // The 0.6 s delay outlasts the 0.5 s lid tween, so the position check in LacXiNgau can see
        // the lid at its target.
        Invoke("LacXiNgau", 0.6f);
    }
    /// <summary>
    /// The shake, the vibration, the new faces and the sound happen only if the lid is at (4.2, 4,
    /// -3). Vector3 equality in Unity allows a tiny tolerance rather than needing exact floats.
    /// </summary>
    public void LacXiNgau()
    {
        if (lacxingau.transform.GetChild(1).transform.position == new Vector3(4.2f, 4f, -3f))
        {
            lacxingau.transform.DOShakePosition(2f, 0.5f, 10, 0, false, true);
            // An isVibrate value of 0 is the case that vibrates; any other value skips it.
            if (SoundController.instance.isVibrate == 0) Handheld.Vibrate();
            for (int i = 0; i < 3; i++)
            {
                // The roll overwrites num only here, so a BaXiNgau, Tong or similar call made
                // after this and before MoXiNgau decides the settled result.
                num[i] = SoNgauNhien();
                diceView[i].sprite = diceSprite[num[i] - 1];
                diceView[i].gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 361)));
            }
            SoundController.instance.sound.Play();
        }
            
    }

    /// <summary>
    /// Swaps two buttons between (6, -4) and (6, -8) and two texts between y 4 and y 8 according to
    /// the current tag. In "XocDia" btnLac and txt_NhaCai take the -4 and 4 spots; in "MoDia" btnMo
    /// and txt_HayDatCuoc do. Any other tag changes nothing.
    /// </summary>
    public void DoiHinhBTN()
    {
        if (gameObject.tag == "XocDia")
        {
            btnLac.transform.position = new Vector3(6, -4, -1);
            btnMo.transform.position = new Vector3(6, -8, -1);
            txt_NhaCai.transform.position = new Vector3(0, 4, -1);
            txt_HayDatCuoc.transform.position = new Vector3(0, 8, -1);
        }
        else if (gameObject.tag == "MoDia")
        {
            btnMo.transform.position = new Vector3(6, -4, -1);
            btnLac.transform.position = new Vector3(6, -8, -1);
            txt_HayDatCuoc.transform.position = new Vector3(0, 4, -1);
            txt_NhaCai.transform.position = new Vector3(0, 8, -1);
        }
    }
    /// <summary>
    /// Ends a round: it lifts the lid to y 8, settles the bets, returns the phase to "XocDia" and
    /// re-arms the 16 second countdown for the next round.
    /// </summary>
    public void MoXiNgau()
    {
        lacxingau.transform.GetChild(1).transform.DOMove(new Vector3(4.2f, 8f, -3f), 0.5f);
        // Enlarging waits 0.6 s so the lid has finished rising.
        Invoke("PhongToXiNgau", 0.6f);
        if (botController != null)
        {
            // Settlement receives num as it stands now, including any faces forced after the roll,
            // plus the bot's data; with no bot assigned, nothing is settled.
            GameController.instance.TinhTongTien(num, botController.Bot);
        }
        // The tag must change before DoiHinhBTN so the buttons switch to the "XocDia" layout; it
        // also makes Update start CountUp, which uses the timecountup value left by DoXiNgau.
        if (gameObject.tag == "MoDia")
        {
            gameObject.tag = "XocDia";
        }
        DoiHinhBTN();
        firework.Play();
        // Stores GameController's tienkhoidiem after settlement under the "tienkhoidiem" key.
        PlayerPrefs.SetInt("tienkhoidiem", GameController.instance.tienkhoidiem);
        timecount = 16f;

        GameController.instance.CheckMoney();
    }

    /// <summary>
    /// Spreads the dice apart and doubles their scale from 0.2 to 0.4, undoing PhongNhoXiNgau.
    /// </summary>
    public void PhongToXiNgau()
    {
        // If a new round began during the 0.6 s delay, the tag is "MoDia" again, and this check
        // keeps the dice from growing inside the closed lid.
        if (this.gameObject.tag != "MoDia")
        {
            diceView[1].transform.DOLocalMoveX(0.5f, 0.5f);
            diceView[2].transform.DOLocalMoveY(-0.5f, 0.5f);
            for (int i = 0; i < diceView.Length; i++)
            {
                diceView[i].gameObject.transform.DOScale(new Vector3(0.4f, 0.4f, 0.4f), 0.5f);
            }
        }
    }

    /// <summary>
    /// Pulls dice 1 and 2 back toward the first and scales every die to 0.2 over 0.5 s, so they fit
    /// under the lid before shaking.
    /// </summary>
    public void PhongNhoXiNgau()
    {
        diceView[1].transform.DOLocalMoveX(0.25f, 0.5f);
        diceView[2].transform.DOLocalMoveY(-0.26f, 0.5f);
        for (int i = 0; i < diceView.Length; i++)
        {
            diceView[i].gameObject.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f);
        }
    }
    /// <summary>
    /// Counts down every frame with no check on game state, unlike CountUp.
    /// </summary>
    public void CountDown()
    {
        timecount -= Time.deltaTime;
        // The cast truncates, so 15.7 seconds displays as "15" and the text reads "0" during the
        // last second.
        TimeText.text = "" + (int)timecount;
        // Clamping to 0 stops Update from calling this again, so MoXiNgau runs once per countdown.
        if (timecount <= 0)
        {
            timecount = 0;
            MoXiNgau();
        }
    }

    /// <summary>
    /// Time passes only in the PLAY state, but the zero check runs every frame, so a timer already
    /// at 0 fires as soon as Update calls this.
    /// </summary>
    public void CountUp()
    {
        if (GameController.instance.gameState == GameController.State.PLAY)
            timecountup -= Time.deltaTime;
        if (timecountup <= 0)
        {
            // Zeroing first means Update stops calling this once DoXiNgau has run, since DoXiNgau
            // also changes the tag away from "XocDia".
            timecountup = 0;
            DoXiNgau();
        }
    }
    /// <summary>
    /// Clicking the object's collider during the "XocDia" phase in PLAY starts the shake at once
    /// without waiting for timecountup. DoXiNgau then sets the tag to "MoDia", so further clicks
    /// are ignored until the dice are opened again.
    /// </summary>
    private void OnMouseDown()
    {
        if (GameController.instance.gameState == GameController.State.PLAY && gameObject.tag == "XocDia")
        {
            DoXiNgau();
        }
    }
}
