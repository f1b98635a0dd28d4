/*
 * Opens the dice when clicked, but only outside PAUSE, on an object tagged MoDia, and while the
 * dice controller's timecount is nonzero.
 */
using UnityEngine;


public class BtnMo : MonoBehaviour
{
    public DiceController diceController;
    void Start()
    {

    }

    void Update()
    {

    }

    private void OnMouseDown()
    {
        if (GameController.instance.gameState != GameController.State.PAUSE && gameObject.tag == "MoDia"
            && diceController.timecount != 0)
        {
            diceController.MoXiNgau();
        }
    }

}
