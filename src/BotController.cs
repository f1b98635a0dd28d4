/*
 * Base for the betting spots: each spot takes bets by click or touch, charges GameController and
 * spawns a coin under itself, while subclasses override tinhtien, doiHinh and initBot to score a
 * roll. ResetAll clears every spot listed in Bot and zeroes the shared totals.
 */
using System.Collections.Generic;
using UnityEngine;


public class BotController : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so it refers to whichever spot woke last.
    /// </summary>
    public static BotController instance = null;
    public int id;
    public int tiencuoc;
    public int bet;
    public float t;
    public DiceController diceController;
    public List<BotController> Bot;

    /// <summary>
    /// Static, so the 0.15 s gap between bets is shared by all spots together.
    /// </summary>
    public static float lastBetTime;

    private void Awake()
    {
        instance = this;
        diceController = FindObjectOfType(typeof(DiceController)) as DiceController;
    }

    void Start()
    {
        tiencuoc = 50;
    }

    public virtual int tinhtien(int[] dice, int bet)
    {
        return 0;
    }

    public virtual void doiHinh()
    {
        t = 0;
    }

    public virtual void initBot()
    {
        bet = 0;
        id = -1;
    }

    private void OnMouseOver()
    {
        // Holding the mouse button repeats this every frame, so the time check below limits bets
        // to one per 0.15 s.
        if (Input.GetMouseButton(0) ||
                Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            float currentTime = Time.fixedTime;
            if (currentTime - lastBetTime > 0.15f)
            {
                lastBetTime = currentTime;
                if (GameController.instance.gameState == GameController.State.PLAY &&
                    GameController.instance.tienkhoidiem != 0)
                {
                    // When the dice controller is tagged XocDia no bet is placed, yet the total
                    // text below is still refreshed.
                    if (diceController.gameObject.tag != "XocDia")
                    {
                        bet++;
                        GameController.instance.SumCoin();
                        // Deducts one stake per accepted bet, 50 once Start has run.
                        GameController.instance.tienkhoidiem -= tiencuoc;
                        DoozyUI.UIManager.SendGameEvent("TruTien");
                        GameController.instance.initCoin(transform.position, transform);
                        gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    }
                    GameController.instance.tiencuocText.text = string.Empty + GameController.instance.sumCoin;
                }
            }
        }
    }

    public void Reset()
    {
        bet = 0;
    }

    public void ResetAll()
    {
        foreach (BotController bot in Bot)
        {
            bot.Reset();
            // Hiding the sprite undoes the reveal done when a bet is placed.
            bot.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        GameController.instance.tiencuocText.text = string.Empty + 0;
        GameController.instance.tongtienText.text = string.Empty + 0;
        GameController.instance.sumCoin = 0;
    }
}
