// Stand-in for the host program's plug-in contract.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
	public interface IDrawMethod
	{
		(string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<UInt64>>) DrawMethod();
	}
}
