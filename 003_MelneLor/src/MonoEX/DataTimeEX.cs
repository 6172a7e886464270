/*
 * Formats dates as year-month-day hour:minute:second with no zero padding and checks strings of
 * that shape. ToHMS output passes IsDateTime when the year is in range.
 */
using System;


namespace MonoEX
{
	/// <summary>
	/// 日期处理工具类
	/// </summary>
    public static class DataTimeEX
    {
		public static string ToHMS(this System.DateTime dt)
		{
			return string.Format ("{0}-{1}-{2} {3}:{4}:{5}",
				dt.Year,dt.Month,dt.Day,
				dt.Hour,dt.Minute,dt.Second);
		}


		/// <summary>
		/// 比较时间类型为字符串格式
		/// </summary>
		/// <param name="dateTime">时间字符串</param>
		public static bool IsDateTime(string dateTime)
		{
			// Needs exactly one space, with three dash-separated parts before it and three
			// colon-separated parts after it, each parsing as an int.
			string[] strCollect = dateTime.Split(' ');

			if (strCollect.Length != 2)
			{
				return false;
			}

			string[] strCollect1 = strCollect[0].Split('-');

			if (strCollect1.Length != 3)
			{
				return false;
			}

			int year = 0;
			int month = 0;
			int rq = 0;

			if (!int.TryParse(strCollect1[0], out year))
			{
				return false;
			}

			if (!int.TryParse(strCollect1[1], out month))
			{
				return false;
			}

			if (!int.TryParse(strCollect1[2], out rq))
			{
				return false;
			}

			string[] strCollect2 = strCollect[1].Split(':');

			if (strCollect2.Length != 3)
			{
				return false;
			}

			int hour = 0;
			int minute = 0;
			int second = 0;

			if (!int.TryParse(strCollect2[0], out hour))
			{
				return false;
			}

			if (!int.TryParse(strCollect2[1], out minute))
			{
				return false;
			}

			if (!int.TryParse(strCollect2[2], out second))
			{
				return false;
			}

			// The day is checked only against 1–31 and not against the month, and the year must be
			// between 1900 and 4000.
			if (
				(year < 1900 || year > 4000) ||
				(month < 1 || month > 12) ||
				(rq < 1 || rq > 31) ||
				(hour < 0 || hour > 23) ||
				(minute < 0 || minute > 59) ||
				(second < 0 || second > 59)
			)
			{
				return false;
			}

			return true;
		}
    }
}
