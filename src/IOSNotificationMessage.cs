/*
 * Static entry points that take a message with an hour or a date, or nothing; each body is empty,
 * so calls do nothing.
 */
using UnityEngine;
using System;

public class IOSNotificationMessage : MonoBehaviour {

	public static void NotificationMessage(string message, int hour, bool isRepeatDay)
	{
	}
	public static void NotificationMessage(string message, System.DateTime newData, bool isRepeatDay, string audioName = "")
	{
	}
	public static void CleanNotification()
	{
	}
}
