using System.Collections.Generic;
using Ixlelin.Framework.Rule;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The controls of a screen, and the captions shown only to users with the right to them.
	/// </summary>
	public class XForm
	{
		public string UID_CODE = "";
		public string DbName = "";
		public List<AComponent> Objects = new List<AComponent>();
		public List<AComponent> AuthObjects = new List<AComponent>();

		public void AddObject(AComponent objComponent)
		{
			Objects.Add(objComponent);
		}

		public void AuthObject(AComponent objComponent)
		{
			AuthObjects.Add(objComponent);
		}

		public void AddXDepend(List<Depend> _Depends)
		{
			foreach (Depend o in _Depends)
			{
				foreach (AComponent c in Objects.FindAll(c => c.Name == o.CONTROL_NAME))
				{
					c.OnBlurEvents = o.OnBlurEvents;
				}
			}
		}
	}
}
