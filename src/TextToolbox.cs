using UnityEngine;

public static class TextToolbox {
	
	public static string FormatTimeToString(float time)
	{
		return FormatTimeToString(time, true);
	}

	public static string FormatTimeToString(float time, bool trimZeros)
	{
		// Breaks seconds into parts; e.g. 3725.4 s gives 1 hour, 2 minutes, 5 seconds, shown as
		// "1:02:05".
		int hours = Mathf.FloorToInt(time / 3600f);
		time -= hours * 3600;
		
		short minutes = (short)Mathf.Floor(time / 60f);
		float minutesRest = time - minutes * 60;
		
		short seconds = (short)Mathf.Floor(minutesRest);

		string outTime;
		if(hours > 0)
		{
			if(trimZeros)
			{
				outTime = hours.ToString() +":"+ minutes.ToString("00") +":"+ seconds.ToString("00");
			}
			else
			{
				outTime = hours.ToString("00") +":"+ minutes.ToString("00") +":"+ seconds.ToString("00");
			}
		}
		else
		{
			if(trimZeros)
			{
				// Without hours, trimZeros drops the leading minute zero: 65 s becomes "1:05",
				// otherwise "01:05".
				outTime = minutes.ToString("0") +":"+ seconds.ToString("00");
			}
			else
			{
				outTime = minutes.ToString("00") +":"+ seconds.ToString("00");
			}
		}

		return outTime;
	}

	/// <summary>
	/// Parse a number from string.
	/// </summary>
	/// <returns>The number.</returns>
	/// <param name="inputString">Input string.</param>
	public static int ParseNumber(string inputString)
	{
		int parsedNumber;
		
		int numberBeginIndex = -1;
		string subText = inputString;
		
		for(int i = 0; i < inputString.Length; i++)
		{
			// If number hasn't beginning jet then try find it 
			if(numberBeginIndex == -1 && int.TryParse(inputString.Substring(i,1), out parsedNumber))
			{
				numberBeginIndex = i;
				subText = inputString.Substring(numberBeginIndex);
			}
			// If number has beginning and this character is not a number, then number is ended
			else if(numberBeginIndex > -1 && !int.TryParse(inputString.Substring(i,1), out parsedNumber))              
			{
				subText = inputString.Substring(numberBeginIndex, i - numberBeginIndex);
				break;
			}
		}
		
		if(numberBeginIndex > -1)
		{
			parsedNumber = int.Parse(subText);
		}
		else
		{
			parsedNumber = -1;
		}

		return parsedNumber;
	}
}
