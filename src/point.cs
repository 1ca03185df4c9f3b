/*
 * Holds an integer 2D coordinate with value equality and a lexicographic order, comparing x first
 * and y only when x ties. For example, (1,5) < (2,0) and (2,1) < (2,3).
 */
using UnityEngine;
using System.Xml.Serialization;

public struct point
{
	public int x;
	public int y;
	public point(int x,int y)
	{
		this.x=x;
		this.y=y;
	}
	/// <summary>
	/// Gives the same result as the == operator.
	/// </summary>
	public bool Equal(point other)
	{
		if(other.x==x && other.y==y)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public static bool operator !=(point lhs, point rhs)
	{
		if(lhs.x!=rhs.x || lhs.y!=rhs.y)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public static bool operator ==(point lhs, point rhs)
	{
		if(lhs.x!=rhs.x || lhs.y!=rhs.y)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	/// <summary>
	/// Neither &gt; nor &lt; holds for equal points, so the two operators together with == cover
	/// every pair exactly once.
	/// </summary>
	public static bool operator >(point lhs, point rhs)
	{
		if(lhs.x>rhs.x || (lhs.x==rhs.x && lhs.y>rhs.y))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public static bool operator <(point lhs, point rhs)
	{
		if(lhs.x<rhs.x || (lhs.x==rhs.x && lhs.y<rhs.y))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
