// Stand-in for the device platform's client library (namespace XDOPLib), which no registry serves:
// only the types that src/PeltaNor.cs uses. DeviceService.cs implements IService.
namespace XDOPLib
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Called when a service starts (startLoading true) and finishes (false) loading.
	/// </summary>
	public delegate void ILoadServiceCallback(string serviceId, bool startLoading);

	/// <summary>
	/// Called when a variable of a service changes.
	/// </summary>
	public delegate void IServiceCallback(string reason, IService service, string varName, object value);

	/// <summary>
	/// An error of the device platform, told by its number.
	/// </summary>
	public class XDOPAPIException : Exception
	{
		/// <summary>
		/// Builds the exception for the given error number.
		/// </summary>
		public XDOPAPIException(int errorCode) : base("XDOP API error " + errorCode)
		{
			ErrorCode = errorCode;
		}

		/// <summary>
		/// The error number.
		/// </summary>
		public int ErrorCode { get; }
	}

	/// <summary>
	/// One service of a connected device.
	/// </summary>
	public interface IService
	{
		/// <summary>
		/// The service type, such as urn:schemas-galdevia-org:service:PeltaNor:1.
		/// </summary>
		string ServiceTypeIdentifier { get; }

		/// <summary>
		/// The id of this service.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Loads the service.
		/// </summary>
		void LoadService();

		/// <summary>
		/// True once the service is loaded.
		/// </summary>
		bool ServiceLoaded { get; }

		/// <summary>
		/// Raised when loading starts and when it ends.
		/// </summary>
		event ILoadServiceCallback ServiceLoading;

		/// <summary>
		/// Registers a callback for variable changes.
		/// </summary>
		void AddCallback(IServiceCallback callback);

		/// <summary>
		/// Drops a callback registered with AddCallback.
		/// </summary>
		void RemoveCallback(IServiceCallback callback);

		/// <summary>
		/// Runs an action of the service.
		/// </summary>
		object InvokeAction(string actionName, Dictionary<string, object> parameters, ref Dictionary<string, object> returnValues);

		/// <summary>
		/// Returns the current value of a variable.
		/// </summary>
		object QueryVariable(string varName);
	}
}
