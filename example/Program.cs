namespace XDOP.schemas_galdevia_org.service.Example
{
	using System;
	using XDOPLib;

	/// <summary>
	/// Runs every job of PeltaNor on a stand-in device service.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Wraps, loads, identifies, watches Message, runs the six actions and tries a service of another type.
		/// </summary>
		public static void Main()
		{
			DeviceService service = new DeviceService(PeltaNor.CodeGeneratorServiceType,"device-1");
			ISPeltaNor peltaNor = new PeltaNor(service);

			peltaNor.ServiceLoading += (serviceId, startLoading) => Console.WriteLine("ServiceLoading: " + serviceId + " " + startLoading);
			peltaNor.LoadService();
			Console.WriteLine("ServiceLoaded: " + peltaNor.ServiceLoaded);

			Console.WriteLine("ServiceType: " + peltaNor.ServiceType);
			Console.WriteLine("ServiceId: " + peltaNor.ServiceId);
			Console.WriteLine("Version: " + peltaNor.MajorVersion + "." + peltaNor.MinorVersion);
			Console.WriteLine("IsServiceOfType: " + peltaNor.IsServiceOfType(PeltaNor.CodeGeneratorServiceType));

			// Subscribing first means both SetVariable calls below reach this handler through the
			// service's callbacks.
			peltaNor.MessageChanged += newValue => Console.WriteLine("MessageChanged: " + newValue);
			service.SetVariable("Message","Study started");
			service.SetVariable("Message","120/80 mmHg");
			Console.WriteLine("Message: " + peltaNor.Message);

			peltaNor.BeginBPStudy();
			peltaNor.ClearBPReadings();
			peltaNor.EndBPStudy();
			peltaNor.RecallBPValues();
			peltaNor.StartBPSample();
			peltaNor.StopBPSample();
			// Actions holds the action names in call order.
			Console.WriteLine("Actions: " + String.Join(", ",service.Actions));

			try
			{
				// The constructor refuses this type with XDOPAPIException; the tests expect error
				// code 1062.
				new PeltaNor(new DeviceService("urn:schemas-galdevia-org:service:Other:1","device-2"));
			}
			catch (XDOPAPIException error)
			{
				Console.WriteLine("Other service type: error " + error.ErrorCode);
			}
		}
	}
}
