/*
 * Counts an integer label from its shown value to a new one over 0.6 s. AddData records start and
 * target, FixedUpdate interpolates linearly, then writes the exact target and returns both fields
 * to -1, meaning idle.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DynamicNumber : MonoBehaviour {
    
    public Text numberText;
    private float timer = 0f;
    private const float Total_Time = 0.6f;
    private int oldNumber = -1;
    private int newNumber = -1;

    public Action<int, int> Delegat_MainUI_LightDown;

    public void InitData( int number , APPlayerDaterEnum dataEnum)
    {
        numberText.text = number.ToString();
    }

    public void AddData(int newData) {
        newNumber = newData;
        // numberText must hold an integer, as InitData writes, or int.Parse throws.
        oldNumber = int.Parse(numberText.text);
    }

	void FixedUpdate () {
        if (oldNumber != -1 && newNumber != -1) {
            timer += Time.deltaTime;
            // Old 100, new 160 and timer 0.3 give 0.5 × 60 + 100 = 130.
            int result = (int)((timer / Total_Time) * (newNumber - oldNumber)) + oldNumber;
            numberText.text = result.ToString();
            if (timer >= Total_Time) {

                numberText.text = newNumber.ToString();
                timer = 0f;
                oldNumber = -1;
                newNumber = -1;

            }
        }

        
	}
}
