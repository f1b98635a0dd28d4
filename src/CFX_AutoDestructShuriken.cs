/*
 * Polls every half second and, once the particle system and its children are no longer alive,
 * deactivates or destroys the object as OnlyDeactivate chooses.
 */
using System.Collections;
using UnityEngine;


//This script will automatically destroy the particle system GameObject when all particles are dead.
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;
    /// <summary>
    /// Starting on each enable lets a deactivated, reused object be checked again.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        ParticleSystem ps = this.GetComponent<ParticleSystem>();
        while (ps != null)
        {
            yield return new WaitForSeconds(0.5f);
            if (!ps.IsAlive(true))
            {
                if (OnlyDeactivate)
                { this.gameObject.SetActive(false); }
                else
                    GameObject.Destroy(this.gameObject);
                break;
            }
        }
    }
}
