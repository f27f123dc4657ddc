// Stand-in for the slot machine engine: real credit arithmetic, random results and a small pay table.
using System.Collections.Generic;
using UnityEngine;

public enum SlotState
{
    ready,
    spinning,
    snapping,
    playingwins
}

public class SlotWin
{
    public int amount;
}

public class SlotWinCounter
{
    public SlotWin currentWin;
}

public class SetPays
{
    public List<int> pays;
}

public class SlotPlayerData
{
    private const int MaxLines = 9;
    private const int MaxBetPerLine = 5;

    public int credits = 100;
    public int lastWin;
    public int linesPlayed = 1;
    public int betPerLine = 1;

    public int totalCreditsReadout()
    {
        return credits;
    }

    public int totalBet()
    {
        return linesPlayed * betPerLine;
    }

    public void incLinesPlayed()
    {
        linesPlayed = linesPlayed % MaxLines + 1;
    }

    public void incBetPerLine()
    {
        betPerLine = betPerLine % MaxBetPerLine + 1;
    }

    public void depositCredits(int n)
    {
        credits += n;
    }
}

public class SlotRefs
{
    public SlotWinCounter winCounter = new SlotWinCounter();
    public SlotPlayerData playerData = new SlotPlayerData();
}

public class Slot : MonoBehaviour
{
    private const int Reels = 5;
    private static readonly System.Random Dice = new System.Random();

    public SlotState state = SlotState.ready;
    public SlotRefs refs = new SlotRefs();
    public List<string> symbolSets = new List<string> { "7", "BAR", "BELL", "CHERRY", "LEMON" };
    public List<string> symbolSetNames = new List<string> { "Sevens", "Bars", "Bells", "Cherries", "Lemons" };
    public List<SetPays> setPays = new List<SetPays>
    {
        new SetPays { pays = new List<int> { 0, 0, 20, 100, 500 } },
        new SetPays { pays = new List<int> { 0, 0, 10, 40, 200 } },
        new SetPays { pays = new List<int> { 0, 0, 5, 20, 100 } },
        new SetPays { pays = new List<int> { 0, 0, 3, 10, 50 } },
        new SetPays { pays = new List<int> { 0, 0, 2, 5, 25 } }
    };

    private float timer;

    public void spin(bool fromButton)
    {
        if (state == SlotState.spinning)
        {
            state = SlotState.snapping;
            timer = 0.5f;
            return;
        }
        if (state == SlotState.snapping)
        {
            return;
        }
        SlotPlayerData player = refs.playerData;
        if (player.credits < player.totalBet())
        {
            Debug.Log("[Slot] spin refused: credits " + player.credits + " below bet " + player.totalBet());
            return;
        }
        player.credits -= player.totalBet();
        refs.winCounter.currentWin = null;
        state = SlotState.spinning;
        timer = 2f;
    }

    void Update()
    {
        if (state == SlotState.ready)
        {
            return;
        }
        timer -= Time.deltaTime;
        if (timer > 0f)
        {
            return;
        }
        if (state == SlotState.spinning)
        {
            state = SlotState.snapping;
            timer = 0.5f;
        }
        else if (state == SlotState.snapping)
        {
            Settle();
        }
        else
        {
            refs.winCounter.currentWin = null;
            state = SlotState.ready;
        }
    }

    private void Settle()
    {
        SlotPlayerData player = refs.playerData;
        int win = 0;
        List<string> lines = new List<string>();
        for (int line = 0; line < player.linesPlayed; line++)
        {
            int[] result = new int[Reels];
            string[] names = new string[Reels];
            int matches = 1;
            for (int reel = 0; reel < Reels; reel++)
            {
                result[reel] = Dice.Next(symbolSets.Count);
                names[reel] = symbolSets[result[reel]];
                if (reel == matches && result[reel] == result[0])
                {
                    matches++;
                }
            }
            win += setPays[result[0]].pays[matches - 1] * player.betPerLine;
            lines.Add(string.Join(" ", names));
        }
        player.lastWin = win;
        player.credits += win;
        Debug.Log("[Slot] spin result: " + string.Join(" | ", lines) + ", win " + win + ", credits " + player.credits);
        if (win > 0)
        {
            refs.winCounter.currentWin = new SlotWin { amount = win };
            state = SlotState.playingwins;
            timer = 2f;
        }
        else
        {
            state = SlotState.ready;
        }
    }

    internal override string StandInState()
    {
        SlotPlayerData player = refs.playerData;
        return "slot " + state + ", credits " + player.credits + ", bet " + player.totalBet() + ", last win " + player.lastWin;
    }
}
