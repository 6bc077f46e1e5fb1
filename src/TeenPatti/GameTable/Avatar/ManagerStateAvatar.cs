/*
 * A base lookup from player status to avatar look, held in an array that subclasses fill, with
 * shared colours, scale and position.
 */
using System;
using BranoVex.Localization;
using BranoVex.Interface.Views;
using BranoVex.Data;
using UnityEngine;
using Image = UnityEngine.UI.Image;

namespace TeenPatti.GameTable.Avatar
{
	public class ManagerStateAvatar : IManagerStateAvatar
	{
		protected readonly Vector3 SCALE_NORMAL = Vector3.one;
		protected readonly Vector3 POSITION_NORMAL = Vector3.zero;
		protected readonly Color32 ColorTint = new Color32(100, 100, 100, 255);
		protected readonly Color32 ColorNormal = new Color32(255, 255, 255, 255);
		/// <summary>
		/// Sized by the TypePlayerStatus value count and indexed by the status cast to int;
		/// GetState returns null for any slot left unset.
		/// </summary>
		protected readonly StateAvatar[]	avatarStates			= new StateAvatar[Enum.GetValues(typeof(TypePlayerStatus)).Length];

		public ManagerStateAvatar ()
		{
			
		}

		public StateAvatar GetState(TypePlayerStatus status)
		{
			return avatarStates[(int)status];
		}
	}
}
