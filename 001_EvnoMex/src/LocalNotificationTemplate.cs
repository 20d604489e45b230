/*
 * Holds a local notification's id, title, message, fire time and type, built either from separate
 * fields or from a '%'-separated string. SerializedString gives a Base64 UTF-8 encoding of the
 * same fields joined by '%', with the fire time written as ticks.
 */
using System;
using System.Text;

public class LocalNotificationTemplate
{
	private const string DATA_SPLITTER = "%";

	private int _id;

	private string _title;

	private string _message;

	private DateTime _fireDate;

	private string _type;

	public int id
	{
		get
		{
			return _id;
		}
	}

	public string title
	{
		get
		{
			return _title;
		}
	}

	public string message
	{
		get
		{
			return _message;
		}
	}

	public DateTime fireDate
	{
		get
		{
			return _fireDate;
		}
	}

	public string type
	{
		get
		{
			return _type;
		}
	}

	public string SerializedString
	{
		get
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(id + "%" + title + "%" + message + "%" + fireDate.Ticks + "%" + type));
		}
	}

	public bool IsFired
	{
		get
		{
			// Compares against the local current time, so a fire date equal to now counts as not
			// yet fired.
			if (DateTime.Now.Ticks > fireDate.Ticks)
			{
				return true;
			}
			return false;
		}
	}

	public LocalNotificationTemplate(string data)
	{
		string[] fields = data.Split("%"[0]);
		_id = Convert.ToInt32(fields[0]);
		_title = fields[1];
		_message = fields[2];
		_fireDate = new DateTime(Convert.ToInt64(fields[3]));
		// Strings with only four fields get the type "9".
		if (fields.Length > 4)
		{
			_type = fields[4];
		}
		else
		{
			_type = 9.ToString();
		}
	}

	public LocalNotificationTemplate(int nId, string ttl, string msg, DateTime date, string type)
	{
		_id = nId;
		_title = ttl;
		_message = msg;
		_fireDate = date;
		_type = type;
	}
}
