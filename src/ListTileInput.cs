/*
 * Holds tile coordinates; CompareTo puts any instance after null and calls all others equal.
 */
using System;

public class ListTileInput : IComparable <ListTileInput>
{
	public ListTileInput(int posx , int posy){
		posX = posx;
		posY = posy;
	}
	public int posX{ get; set;}
	public int posY{ get; set;}


	public int CompareTo (ListTileInput other){
		if(other == null){
			return 1;
		}
		return 0;
	}
}
