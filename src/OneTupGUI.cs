/*
 * Shows the score against the next target and advances a ten-step progress bar as the score passes
 * fixed thresholds, declaring the win at 30000. Other code writes scores. Update reads it only
 * while the game is running, and the flags array makes each threshold fire once.
 */
using UnityEngine;

public class OneTupGUI : MonoBehaviour
{
    public static OneTupGUI Instance;
    public UILabel labScores;
    public UILabel labBestScores;
    public UILabel labCoins;
    public int scores;
    public int best_sc;
    public int cell;
    public UIProgressBar uiPB;
    void Start()
    {
        Instance = this;
        // GetInt returns 0 when the key has never been saved, so a first run shows a best of 0.
        best_sc = PlayerPrefs.GetInt("best_dists");
        labBestScores.text = best_sc.ToString();
        cell = 100;
        uiPB.value = 0;
        for (int i = 0; i < 10; i++)
        {
            flags[i] = true;
        }
    }
    private bool[] flags = new bool[10];
    void Update()
    {
        if (NGameMenu.Instance.State == NGameMenu.EState.GameGoing)
        {
            // The label is written before the checks below, so on the frame scores first reaches
            // 100 it reads 100/100, and only the next frame shows 100/300.
            labScores.text = scores + "/" + cell;
            // The checks run in order within one frame, so a jump from 90 to 600 clears flags 0 to
            // 2 together and leaves cell at 700 with the bar at 0.3.
            if (scores >= 100 &&flags[0] == true)
            {
                flags[0] = false;
                uiPB.value = 0.1f;
                cell = 300;
            } 
            if (scores >= 300 && flags[1] == true)
            {
                flags[1] = false;
                uiPB.value = 0.2f;
                cell = 500;
            }
            if (scores >= 500 && flags[2] == true)
            {
                flags[2] = false;
                uiPB.value = 0.3f;
                cell = 700;
            }
            if (scores >= 700 && flags[3] == true)
            {
                flags[3] = false;
                uiPB.value = 0.4f;
                cell = 1000;
            }
            if (scores >= 1000 && flags[4] == true)
            {
                flags[4] = false;
                uiPB.value = 0.5f;
                cell = 1500;
            }
            if (scores >= 1500 && flags[5] == true)
            {
                flags[5] = false;
                uiPB.value = 0.6f;
                cell = 3000;
            }
            if (scores >= 3000 && flags[6] == true)
            {
                flags[6] = false;
                uiPB.value = 0.7f;
                cell = 6000;
            }
            if (scores >= 6000 && flags[7] == true)
            {
                flags[7] = false;
                uiPB.value = 0.8f;
                cell = 10000;
            }
            if (scores >= 10000 && flags[8] == true)
            {
                flags[8] = false;
                uiPB.value = 0.9f;
                cell = 30000;
            }
            if (scores >= 30000 && flags[9] == true)
            {
                flags[9] = false;
                uiPB.value = 1f;
                NGameMenu.Instance.OnWon();
            }
        }
    }
}
