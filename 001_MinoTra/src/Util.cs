/*
 * Returns an enum value's Description attribute text, throwing when the value is no named member
 * or has no such attribute.
 */
using System;

namespace MinoTra
{
	public static class Util
	{
		public static string ToStringValue(this Enum en)
		{

			Type type = en.GetType();

			System.Reflection.MemberInfo[] memInfo = type.GetMember(en.ToString());
			object[] attrs = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

			string desc = ((System.ComponentModel.DescriptionAttribute)attrs[0]).Description;

			return desc;

		}
	}
}
