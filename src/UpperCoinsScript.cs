/*
 * Places a line of pooled coins at jetpack height, starting ahead of the player. It waits 0.01
 * seconds after each coin, so it must run through StartCoroutine. Every tenth coin moves the line
 * to another lane. The static instance is set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpperCoinsScript : MonoBehaviour
{
    public static UpperCoinsScript instance;

    private void Awake()
    {
        instance = this;
    }

    public IEnumerator CreateJetpackCoins()
    {
        int count = 0;
        // Starts in the player's current lane, 100 units ahead of the player along z, and each
        // coin then adds gapBetweenCoins.
        float xPos = GameManager.instance.lanePositions[PlayerScript.instance.currentLane];
        float zPos = PlayerScript.instance.transform.position.z+100;

        while (count < GameManager.instance.numberOfUpperCoins)
        {
            count++;

            // On counts 10, 20, 30 and so on, the lane changes before that coin is placed.
            if (count%10==0)
            {
                xPos = getCoinXPos(xPos);
            }

            float yPos = GameManager.instance.jetPackHeight;
            zPos += GameManager.instance.gapBetweenCoins;

            Vector3 pos = new Vector3(xPos, yPos, zPos);
            GameObject temp = ObjectPoolingManager.instance.coinPool.GetObject();
            temp.transform.position = pos;
            temp.SetActive(true);
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// A position below or above zero goes to lanePositions[1]. At zero, Random.Range(0,2) returns
    /// 0 or 1 because its integer maximum is excluded, which picks index 0 or 2.
    /// </summary>
    float getCoinXPos(float pos)
    {
        if(pos<0)
        {
            return GameManager.instance.lanePositions[1];
        }else if(pos>0)
        {
            return GameManager.instance.lanePositions[1];
        }
        else
        {
            if(Random.Range(0,2)==0)
            {
                return GameManager.instance.lanePositions[0];
            }
            else
            {
                return GameManager.instance.lanePositions[2];
            }
        }
    }
}
