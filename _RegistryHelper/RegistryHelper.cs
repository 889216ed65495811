using System;
using System.Reflection;
using Microsoft.Win32;

namespace _RegistryHelper
{
	public static class RegistryHelper
	{
		/// <summary>
		/// Reads one value of a key as text. A missing key or value gives an empty text, so callers
		/// can hand the result straight to Directory.Exists or File.Exists.
		/// </summary>
		public static string GetInfoOfKey(RegistryKey Root, string SubKey, string ValueName)
		{
			try
			{
				RegistryKey rk = Root.OpenSubKey(SubKey);
				string Resu = Convert.ToString(rk.GetValue(ValueName));
				rk.Close();
				return Resu;
			}
			catch
			{
				return string.Empty;
			}
		}

		//----------------------------------------------
		// The settings stores (BackInfoPilot, BackInfoCanSteer, BackInfoShpApp, BackInfoSeedToSyncro)
		// keep every setting in a field and write it as one REG_SZ value named after the field, like
		// BackInfoSeed/BackInfoSteerSms do line by line. Walking the fields keeps the name written by SaveFields and the
		// name read by LoadFields the same for every one of them. Nested static classes add their
		// name as a prefix ("Pilot.TypePilot1"). Target is null for static fields, or the boxed struct.

		/// <summary>
		/// Writes a store under its key in HKEY_USERS (created if missing). A key that can't be
		/// written says so in a message naming the key and the store.
		/// </summary>
		internal static void SaveStore(string SubKeyName, Type Store, object Target)
		{
			try
			{
				RegistryKey rk = Registry.Users.CreateSubKey(SubKeyName);
				SaveFields(rk, Store, Target, "");
				rk.Close();
			}
			catch
			{
				CMensajesFP.CMensajeOK Msg = new CMensajesFP.CMensajeOK("Error guardando configuración en " + SubKeyName, Store.Name);
				Msg.ShowDialog();
				Msg.Dispose();
			}
		}

		internal static void SaveFields(RegistryKey rk, Type Store, object Target, string Prefix)
		{
			foreach (FieldInfo f in Fields(Store, Target))
			{
				object Valor = f.GetValue(Target);
				Array Lista = Valor as Array;
				if (Lista != null)
				{
					// Arrays go one value per entry: the name plus the index, as BackInfoSeed does.
					for (int Indice = 0; Indice < Lista.Length; Indice++)
						rk.SetValue(Prefix + f.Name + Convert.ToString(Indice), ToText(Lista.GetValue(Indice)));
				}
				else
				{
					rk.SetValue(Prefix + f.Name, ToText(Valor));
				}
			}
			if (Target == null)
			{
				foreach (Type Nested in Store.GetNestedTypes())
				{
					if (IsStaticClass(Nested)) SaveFields(rk, Nested, null, Prefix + Nested.Name + ".");
				}
			}
		}

		/// <summary>
		/// A value missing from the key leaves its field as it is: the stores set their factory
		/// values first, so a setting added later, or a key seeded with a few values only (the
		/// start script writes the port names), does not read as 0. A text that does not parse or
		/// does not fit the field throws to the caller, which then falls back to factory values.
		/// </summary>
		internal static void LoadFields(RegistryKey rk, Type Store, object Target, string Prefix)
		{
			foreach (FieldInfo f in Fields(Store, Target))
			{
				if (f.FieldType.IsArray)
				{
					// The array keeps the length it was created with; only its entries are read.
					Array Lista = (Array)f.GetValue(Target);
					for (int Indice = 0; Indice < Lista.Length; Indice++)
					{
						string Dato = (string)rk.GetValue(Prefix + f.Name + Convert.ToString(Indice));
						if (Dato != null) Lista.SetValue(FromText(Dato, f.FieldType.GetElementType()), Indice);
					}
				}
				else
				{
					string Dato = (string)rk.GetValue(Prefix + f.Name);
					if (Dato != null) f.SetValue(Target, FromText(Dato, f.FieldType));
				}
			}
			if (Target == null)
			{
				foreach (Type Nested in Store.GetNestedTypes())
				{
					if (IsStaticClass(Nested)) LoadFields(rk, Nested, null, Prefix + Nested.Name + ".");
				}
			}
		}

		private static FieldInfo[] Fields(Type Store, object Target)
		{
			BindingFlags Flags = BindingFlags.Public | (Target == null ? BindingFlags.Static : BindingFlags.Instance);
			// Constants are not settings; only assignable fields are stored.
			return Array.FindAll(Store.GetFields(Flags), f => !f.IsLiteral && !f.IsInitOnly);
		}

		private static bool IsStaticClass(Type t)
		{
			return t.IsClass && t.IsAbstract && t.IsSealed;
		}

		private static string ToText(object Valor)
		{
			// Enums go as their number, so a value with several names reads back the same.
			if (Valor is Enum) return Convert.ToString(Convert.ToInt64(Valor));
			return Convert.ToString(Valor);
		}

		private static object FromText(string Texto, Type t)
		{
			if (t == typeof(string)) return Texto;
			if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(Texto));
			// Numbers parse with the current culture, the one they were written with (as in BackInfoSeed).
			return Convert.ChangeType(Texto, t);
		}
	}
}
