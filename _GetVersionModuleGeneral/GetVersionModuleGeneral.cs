using System;

namespace _GetVersionModuleGeneral
{
	/// <summary>
	/// The module version reader of Max10SeedConfMain: the same dialog as SeedConfModulo's GetVersionModuloForm (request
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
