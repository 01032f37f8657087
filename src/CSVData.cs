using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;


/// <summary>
/// Parsed CSV table. Row 0 is the header and data rows are read by index from 1. Cells are held as
/// grid[column, row].
/// </summary>
public class CSVData
{
	/// <summary>
	/// "\r\n" comes before "\n" so a Windows line end splits once and leaves no stray "\r" in the
	/// last field.
	/// </summary>
	private static string[]	separator = new string[]{ "\r\n", "\n" };

	private string[,] grid;										// CSV 데이터가 저장되는 곳
	private Dictionary<string,int> rowFirstNames = null;	// 첫줄에 있는 필드이름별로 순서가 등록된다

	private int lineCount;	// CSV 데이터의 처음줄을 뺀 줄수

	public int  LineCount { get { return lineCount; }}
	
	public CSVData( string csvText )
	{
		// A null text leaves grid and rowFirstNames unset, so every getter then falls into the
		// catch and returns null or 0.
		SetData( csvText );
	}

	public string GetString( int index, string fieldName )
	{
		// Index 0 is the header row, so it is refused. An unknown field name or a row past the end
		// also lands in the catch and yields null.
		if( index < 1 ) return null;

		try
		{
			int fieldIndex = rowFirstNames[fieldName];
			return grid[fieldIndex,index];
		}
		catch
		{
			return null;
		}
	}

	public short GetInt16( int index, string fieldName )
	{
		string stringValue = GetString( index, fieldName );
		// A missing or empty cell reads as 0 instead of throwing. Text that is not a number still
		// throws from Convert.
		if( stringValue == null || stringValue.Length <= 0 ) return default(short);

		return System.Convert.ToInt16( stringValue );
	}

	public int GetInt32( int index, string fieldName )
	{
		string stringValue = GetString( index, fieldName );
		if( stringValue == null || stringValue.Length <= 0 ) return default(int);

		return System.Convert.ToInt32( stringValue );
	}
	
	public uint GetUInt32( int index, string fieldName )
	{
		string stringValue = GetString( index, fieldName );
		if( stringValue == null || stringValue.Length <= 0 ) return default(uint);

		return System.Convert.ToUInt32( stringValue );
	}

	public long GetInt64( int index, string fieldName )
	{
		string stringValue = GetString( index, fieldName );
		if( stringValue == null || stringValue.Length <= 0 ) return default(long);

		return System.Convert.ToInt64( stringValue );
	}

	public byte GetByte( int index, string fieldName )
	{
		string stringValue = GetString( index, fieldName );
		if( stringValue == null || stringValue.Length <= 0 ) return default(byte);

		return System.Convert.ToByte( stringValue );
	}

	public float GetFloat( int index, string fieldName )
	{
		string stringValue = GetString( index, fieldName );
		if( stringValue == null || stringValue.Length <= 0 ) return default(float);

		return System.Convert.ToSingle( stringValue );
	}

	void SetData( string csvText )
	{
		// Header names must be unique, because a repeated name makes Dictionary.Add throw during
		// construction.
		if( csvText == null ) return;

		// 줄바꿈 단위로 텍스트 배열을 만든다
		string[] lines = csvText.Split( separator, System.StringSplitOptions.None );

		// 첫줄의 분리 갯수가 쌓이블 그리드의 가로줄이 된다
		int columnCount = SplitCsvLine( lines[0] ).Length;

		// 처음줄을 제외한 줄수
		lineCount = lines.Length - 1;

		// 첫줄에 있는 필드이름별로 순서가 등록된다
		rowFirstNames = new Dictionary<string,int>( columnCount );

		// CSV 데이터가 저장되는 곳
		grid = new string[columnCount,lines.Length];

		// 줄수만큼 루프를 돌며 필드 분리
		for( int i = 0; i < lines.Length; i++ )
		{
			// 컴마 단위로 필드 분리
			string[] values = SplitCsvLine( lines[i] );

			// 하나의줄의 필드 갯수가 첫줄의 필드 갯수보다 적을 수도 있으니 Mathf.Min 처리
			for( int j = 0, n = Mathf.Min( columnCount, values.Length ); j < n; j++ )
			{
				grid[j,i] = values[j];

				// 첫 줄에 있는 필드이름별로 순서 등록
				if( i == 0 )
					rowFirstNames.Add( values[j], j );

				// Doubled quotes inside a field become one, e.g. say ""hi"" becomes say "hi". The
				// header key was registered before this step.
				grid[j,i] = grid[j,i].Replace( "\"\"", "\"" );
			}
		}
	}

	// 주의 : 엑셀에서 저장된 CSV 파일은 텍스트의 모든 것이 "(따옴표)로 감싸지므로 이것을 제거한 후 비교해야 정확하다.
	static	string[]	SplitCsvLine( string line )
	{
		// With ExplicitCapture the named x group is group 1, so quoted fields come back without
		// their outer quotes. The empty lookahead branch yields "" for an empty field.
		return
		(from Match m in Regex.Matches( line, @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)", 
				RegexOptions.ExplicitCapture ) select m.Groups[1].Value).ToArray();
		}
	}
