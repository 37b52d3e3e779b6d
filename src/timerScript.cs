/*
 * Keeps a clock value in timer and, on each Update, writes it into this object's GUIText as "HH:MM
 * PM", or "Success!" while finished is set. The clock counts up by frame time only between
 * runTimer and stopTimer. The other methods jump the value or toggle visibility.
 */
using System;
using UnityEngine;

[Serializable]
public class timerScript : MonoBehaviour
{
	public Transform myPosition;

	public GameObject player;

	private int playerCounter;

	private int danteCounter;

	private float timer;

	private int hours;

	private int minutes;

	private string time;

	private string text;

	private GLOBAL GLOBAL;

	private object tm;

	private bool running;

	private bool show;

	public bool finished;

	public timerScript()
	{
		// 120 shows as 02:00, since hours = floor(120/60) = 2 and minutes = 120 - 120 = 0.
		timer = 120;
		show = true;
	}

	public virtual void Start()
	{
		this.GLOBAL = (GLOBAL)GameObject.Find("GLOBAL").GetComponent("GLOBAL");
		tm = (TextManager)player.GetComponent(typeof(TextManager));
	}

	public virtual void showTimer()
	{
		show = true;
		GetComponent<GUIText>().enabled = true;
	}

	public virtual void hideTimer()
	{
		show = false;
		GetComponent<GUIText>().enabled = false;
	}

	public virtual void runTimer()
	{
		running = true;
	}

	public virtual void stopTimer()
	{
		running = false;
	}

	public virtual void skip()
	{
		// Adds ten displayed minutes, so 02:00 becomes 02:10.
		timer += 10;
	}

	public virtual void senateRollback()
	{
		timer = 120;
	}

	public virtual void houseRollback()
	{
		// 420 shows as 07:00.
		timer = 420;
	}

	public virtual void toggleFinish()
	{
		if (finished)
		{
			finished = false;
		}
		else
		{
			finished = true;
		}
	}

	public virtual void Update()
	{
		// The clock shows until hideTimer is called, and again after showTimer.
		GetComponent<GUIText>().enabled = show;
		hours = Mathf.FloorToInt(timer / 60);
		// Example: a timer of 150.7 gives hours 2 and minutes floor(150.7 - 120) = 30, shown as
		// "02:30 PM".
		minutes = Mathf.FloorToInt(timer - hours * 60);
		time = string.Format("{0:00}:{1:00}", hours, minutes);
		if (!finished)
		{
			GetComponent<GUIText>().text = time + " PM";
		}
		else
		{
			GetComponent<GUIText>().text = "Success!";
		}
		if (!running)
		{
			return;
		}
		// Adds real seconds to timer, so the display advances one minute per second while running.
		timer += Time.deltaTime;
	}
}
