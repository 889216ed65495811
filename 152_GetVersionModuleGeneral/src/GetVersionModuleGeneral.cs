using System;

namespace _GetVersionModuleGeneral
{
	/// <summary>
	/// The module version reader of 001: the same dialog as 029's GetVersionModuloForm (request
	/// `$PNSVR*`, answer `...,VER,<number>,<clock>,...`), opened with the kind of module to ask.
	/// Only the seed module is asked for its version in this program.
	/// </summary>
	public class GetVersionModuleGeneral : _GetVersionModuloForm.GetVersionModuloForm
	{
		public enum TypeModule
		{
			Seed
		}

		public GetVersionModuleGeneral(string PortModuleNumber, int PortModuleSpeed, int idioma, bool ShowVersion, TypeModule Module)
			: base(PortModuleNumber, PortModuleSpeed, idioma, ShowVersion)
		{
		}
	}
}
