/*
 * Counts hearts for the stage and a score kept across stages, and writes the score to digit
 * displays.
 */
using System;
using UnityEngine;
[Serializable]
public class HeartCounter : MonoBehaviour
{
    public NumberDisplay[] digits;
    /// <summary>
    /// Static, so it survives scene reloads; GameOverMessage sets it to 0.
    /// </summary>
    public static int globalScore;
    /// <summary>
    /// Per-stage count that GameManager checks against 50.
    /// </summary>
    public int hearts;

    public HeartCounter()
    {
    }

    public void AddHeart()
    {
	hearts++;
	globalScore++;
	
	// Hides every digit first so no leading zeros appear; digits[0] is the ones place.
	for(int i = 0; i < digits.Length; i++)
	    digits[i].HideDigit();
	
	// e.g. 305 shows 5, 0 and 3 in digits 0 to 2, while digits 3 and 4 stay hidden.
	digits[0].SetDigit(globalScore%10);
	
	if(globalScore >= 10)
	    digits[1].SetDigit((globalScore/10)%10);
	if(globalScore >=100)
	    digits[2].SetDigit((globalScore/100)%10);
	if(globalScore >=1000)
	    digits[3].SetDigit((globalScore/1000)%10);
	if(globalScore >=10000)
	    digits[4].SetDigit((globalScore/10000)%10);
    }
}
