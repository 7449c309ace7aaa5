/*
 * Five keys, Id through Item, take the values 0 to 4 in declaration order.
 */
using System;

using SBMLExtension.LayoutExtension;
using com.belmevo.qt.gui;
using com.belmevo.qt.core;

namespace LibQtSBMLExtension
{
	public enum UserData{
		Id,
		Type,
		Point,
		Path,
		Item
	}
}
