/*
 * Holds fixed tutorial paths for levels 1 to 6 on the same 80-cell grid. Every public query
 * rebuilds crossArray from level, so setLevel must come first; any other level leaves all cells 0.
 */
using UnityEngine;
using System;

public class Toturial
{
	private int level;
	private int[] crossArray = new int[80];
	private int crossCount;
	private int firstInd;
	private int secondInd;

	public Toturial()
	{
		
	}
	
	public void setLevel(int l)
	{
		level = l ;
	}
	
	
	private void setArray()
	{
		clearArray();
		if(level == 1)
			Level1();
		else if(level == 2)
			Level2();
		else if(level == 3)
			Level3();
		else if(level == 4)
			Level4();		
		else if(level == 5)
			Level5();		
		else if(level == 6)
			Level6();	
		
	}
	
	private void clearArray()
	{
		for(int a=0;a<80;a++)
		{
			crossArray[a] = 0 ;
		}
	}
	
	public int getCrossArray(int i)
	{
		setArray();
		return crossArray[i];
	}
	
	public int GetCrossCount()
	{
		setArray();
		crossCount = 0;
		for(int a=0;a<80;a++)
			if(crossArray[a] != 0)
			   crossCount++;

		return crossCount;
	}
	
	private void SetCrossByLevel(string indStr)
	{
		// Each listed index gets its 1-based list position as its step: "42,43,46" puts 1 at 42, 2
		// at 43 and 3 at 46. Entries that fail to parse or fall outside 1 to 79 are skipped but
		// still use up a step number.
		string[] ind = indStr.Split(',');
		clearArray();
		for(int a=0;a<ind.Length;a++)
		{
			int i;
			int.TryParse(ind[a], out i);
			if( i > 0 && i < 80 )
				crossArray[i] = a + 1;
		}
	}
	
	private void Level1()
	{
		SetCrossByLevel("42,43,46,36,16,18"); 
	}
	
	private void Level2()
	{
		SetCrossByLevel("44,45,56,43,36,42");
	}
	
	private void Level3()
	{
		SetCrossByLevel("42,44,34,35,15,17,37,38");
	}
	
	private void Level4()
	{
		SetCrossByLevel("43,44,35,36,37");
	}
	
	private void Level5()
	{
		SetCrossByLevel("43,47,27,25,44");
	}

	private void Level6()
	{
		SetCrossByLevel("62,63,65,45,43,53,57");
		
	}
	
	
	public string GetDirection()
	{
		setArray();
		for(int a=0 ;a<80;a++)
		{
			if(crossArray[a] == 1)
			{
				firstInd = a;
			}
			if(crossArray[a] == 2)
			{
				secondInd = a ;
			}
		}
		return CheckDirection(firstInd,secondInd);
	}	

	private string CheckDirection(int f,int s)
	{
		// A later index less than 10 ahead is "right" and otherwise "down"; an earlier index more
		// than 9 back is "up" and otherwise "left".
		if(f<s)
		{
			if(s-f<10)
			{
				return "right";
			}
			else
			{
				return "down";
			}
		}
		else
		{
			if(f-s>9)
			{
				return "up";
			}
			else
			{
				return "left";
			}
		}
	}
	
	public string EncryptCompare(int toEncrypt)
	{
		// A random three-digit prefix is placed before value*88+67, so 5 becomes, for example,
		// "123507".
		int ran = UnityEngine.Random.Range(100,999);
		toEncrypt *= 88;
		toEncrypt += 67;
		string str = string.Empty + ran + string.Empty + toEncrypt;
		return str;
	}
	
	public string DecryptCompare(string toDecrypt)
	{
		string removeStr = string.Empty;
		// Drops the three-digit prefix and reverses the arithmetic: 507 minus 67 is 440, and 440
		// divided by 88 is 5.
		removeStr = toDecrypt.Substring(3,toDecrypt.Length-3);
		int re = int.Parse(removeStr);
		re -= 67;
		re /= 88;
		return re.ToString();
	}
}
