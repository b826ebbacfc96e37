/*
 * Serializable pair of a library's numeric id and name, kept in public fields.
 */
using System;

[Serializable]
public class Library
{
	public int id;
	public string name;
}
