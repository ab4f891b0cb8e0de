using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Keeps progress in saveInfo.txt as two lines of plain text: the player's numbers, then the audio
/// volumes, each separated by spaces. The indices are those CtrScore.LoadPlaying and
/// AudioManager.Start read.
/// </summary>
public static class SaveLoadManager
{
    static string PathSave()
    {
        return Application.persistentDataPath + "/saveInfo.txt";
    }

    /// <summary>
    /// Player line: [0] goldIn, [1] scoreIn, [7] indexWin, [8] LastTime, [11] to [17] Phico_2 to
    /// Phico_8, [18] noAds; the slots nobody reads stay 0. Audio line: [1] music, [2] effects.
    /// </summary>
    public static void SavePlayer(CtrScore ctrScore)
    {
        int[] player = new int[19];
        player[0] = ctrScore.goldIn;
        player[1] = ctrScore.scoreIn;
        player[7] = ctrScore.BosWin.indexWin;
        player[8] = ctrScore.LastTime;
        player[11] = ctrScore.DataPhico.Phico_2;
        player[12] = ctrScore.DataPhico.Phico_3;
        player[13] = ctrScore.DataPhico.Phico_4;
        player[14] = ctrScore.DataPhico.Phico_5;
        player[15] = ctrScore.DataPhico.Phico_6;
        player[16] = ctrScore.DataPhico.Phico_7;
        player[17] = ctrScore.DataPhico.Phico_8;
        player[18] = ctrScore.DataPhico.noAds;

        float[] audio = new float[3];
        audio[1] = ctrScore.audioLuu.volMusic;
        audio[2] = ctrScore.audioLuu.volEfx;

        File.WriteAllLines(PathSave(), new string[]
        {
            string.Join(" ", player),
            string.Join(" ", Array.ConvertAll(audio, v => v.ToString(CultureInfo.InvariantCulture)))
        });
    }

    public static int[] LoadPlayer()
    {
        return Array.ConvertAll(File.ReadAllLines(PathSave())[0].Split(' '), int.Parse);
    }

    public static float[] LoadAudio()
    {
        return Array.ConvertAll(File.ReadAllLines(PathSave())[1].Split(' '), v => float.Parse(v, CultureInfo.InvariantCulture));
    }
}
