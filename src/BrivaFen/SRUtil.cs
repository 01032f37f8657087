using UnityEngine;
using System;

namespace BrivaFen
{
	public static class SRUtil  {

		private static readonly System.Random s_Random = new System.Random();

		//대소문자로 구분해서 랜덤한 문자열을 발생시킨다.
		public static string RandomString(int iMinStr, int iMaxStr, bool bOnlySmall)
		{
			int j = 0;
			int k = 0;
			int i = 0;
			string szStrTmp = null;
			// One shared generator is used so calls made close together give different output.
			System.Random Temp = s_Random;

			// 안전(?)
			if( iMinStr <= 0 )
				iMinStr = 1;

			if( iMaxStr <= 0 )
				iMaxStr = 1;

			// The upper bound is exclusive and the loop below runs len+1 times, so min 3 and max 6
			// give 4 to 6 characters. Min must not exceed max, or Next throws.
			int len = Temp.Next(iMinStr, iMaxStr);
			
			for(i = 0 ; i <= len ; i++)
			{
				if(bOnlySmall == true)
				{
					j = Temp.Next(97, 123);
				}
				else
				{
					// Tries up to 75 times to land on a digit or letter; if every try misses, the
					// last symbol is kept anyway.
					for(k = 48 ; k <= 122 ; k++)
					{
						j = Temp.Next(48, 123);
						// ASC 코드상 숫자 심벌 대문자 소문자 외의 문자들을 다 걸러냄.
						if(j >=48 && j <= 122)
						{
							if(!(j >= 58 && j <= 64) && !(j >= 91 && j <=96))
							{
								break;
							}
						}
					}
				}
				
				szStrTmp += Convert.ToChar(j);
			}

			return szStrTmp;
		}

		// iMin , iMax 범위에서 랜덤한 수를 발생시킴.
		public static int Random(int iMin, int iMax)
		{
			System.Random Temp = s_Random;

			// 안전(?)
			if( iMin <= 0 )
				iMin = 1;

			if( iMax <= 0 )
				iMax = 1;

			// The result is below iMax, so when both bounds end up 1 the result is always 1.
			int num = Temp.Next(iMin, iMax);

			return num;
		}
		public static void Parser_Time_Sec(long sec, ref Int32 iDay, ref Int32 iHour, ref Int32 iMin, ref Int32 iSec)
		{
			iDay = (Int32) (sec / 86400);
			iHour = (Int32) ((sec % 86400) / 3600);
			iMin = (Int32) ((sec % 3600) / 60);
			// Example: 90061 gives 1 day, 1 hour, 1 minute, 1 second.
			iSec = (Int32) ((sec % 3600) % 60);		

			Debug.Log("Day:" + iDay + "/ Hour:" + iHour + "/ Min:" + iMin + "/ Sec:" + iSec);
		}
	}

}
