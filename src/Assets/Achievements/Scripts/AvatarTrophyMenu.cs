/*
 * Serializable class with no fields or methods, so it carries no data.
 */
using System;

[Serializable]
public class AvatarTrophyMenu
{
}
