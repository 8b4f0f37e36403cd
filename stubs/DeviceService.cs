// Stand-in for one service of a connected device, which is not attached here: it records the
// actions run on it and keeps the variables the device sets, telling the registered callbacks.
namespace XDOPLib
{
	using System.Collections.Generic;

	/// <summary>
	/// A plain service of a stand-in device.
	/// </summary>
	public class DeviceService : IService
	{
		/// <summary>
		/// The names of the actions run on this service, in order.
		/// </summary>
		public List<string> Actions = new List<string>();

		private List<IServiceCallback> callbacks = new List<IServiceCallback>();

		private Dictionary<string, object> variables = new Dictionary<string, object>();

		/// <summary>
		/// Builds a service of the given type with the given id.
		/// </summary>
		public DeviceService(string serviceTypeIdentifier, string id)
		{
			ServiceTypeIdentifier = serviceTypeIdentifier;
			Id = id;
		}

		/// <summary>
		/// The service type.
		/// </summary>
		public string ServiceTypeIdentifier { get; }

		/// <summary>
		/// The id of this service.
		/// </summary>
		public string Id { get; }

		/// <summary>
		/// True once LoadService has run.
		/// </summary>
		public bool ServiceLoaded { get; private set; }

		/// <summary>
		/// Raised when loading starts and when it ends.
		/// </summary>
		public event ILoadServiceCallback ServiceLoading;

		/// <summary>
		/// Loads the service, telling ServiceLoading before and after.
		/// </summary>
		public void LoadService()
		{
			if (ServiceLoading!=null)
				ServiceLoading(Id,true);
			ServiceLoaded = true;
			if (ServiceLoading!=null)
				ServiceLoading(Id,false);
		}

		/// <summary>
		/// Registers a callback for variable changes.
		/// </summary>
		public void AddCallback(IServiceCallback callback)
		{
			callbacks.Add(callback);
		}

		/// <summary>
		/// Drops the callback equal to the one given.
		/// </summary>
		public void RemoveCallback(IServiceCallback callback)
		{
			callbacks.Remove(callback);
		}

		/// <summary>
		/// Records the action's name; the stand-in returns nothing.
		/// </summary>
		public object InvokeAction(string actionName, Dictionary<string, object> parameters, ref Dictionary<string, object> returnValues)
		{
			Actions.Add(actionName);
			return null;
		}

		/// <summary>
		/// Returns the variable's value, null where it was never set.
		/// </summary>
		public object QueryVariable(string varName)
		{
			object value;
			variables.TryGetValue(varName,out value);
			return value;
		}

		/// <summary>
		/// The device changing a variable: stores the value and tells every registered callback.
		/// </summary>
		public void SetVariable(string varName, object value)
		{
			variables[varName] = value;
			foreach (IServiceCallback callback in callbacks)
				callback("VariableChanged",this,varName,value);
		}
	}
}
