/*
 * A manual test behaviour. On start it downloads a time text and logs it, minus its first two
 * characters, next to the local timestamp. On a mouse press it places image2 directly below
 * image1.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TestFriendModel : MonoBehaviour
{
    public RectTransform image1;
    public RectTransform image2;
    public Camera mainCam;
    // Use this for initialization
    public void Start()
    {
        StartCoroutine(GetTime());
    }

    IEnumerator GetTime()
    {
        WWW www = new WWW("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1");
        yield return www;
        // Substring(2) throws if the response text is shorter than two characters.
        string timeStr = www.text.Substring(2);
        Log.Debug(timeStr);

        Log.Debug(MathUtilLite.DateTimeToTimeStamp(System.DateTime.Now));
    }


    private void OnGUI()
    {
        if (Input.GetMouseButtonDown(0))
        {
            float size1 = MathUtilLite.SceneToWorldSize((float)image1.sizeDelta.y, mainCam, 0);
            float size2 = MathUtilLite.SceneToWorldSize((float)image2.sizeDelta.y, mainCam, 0);
            Vector3 pos = image1.position;
            // Moves image2 down by half of each height, each converted by SceneToWorldSize.
            // Heights of 2 and 1 give a 1.5 offset below image1's position.
            pos.y -= (size1 / 2 + size2 / 2);
            image2.position = pos;
        }
    }
}
