/*
 * Serializable album record holding an id, a visibility flag and pictures keyed by word.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class Album  
{
	public int albumId;
	public bool visible;

	public Dictionary<string, Picture> pictures = new Dictionary<string, Picture>();

	public Album(int id)
	{
		albumId = id;
	}
}
