namespace XDOP.schemas_galdevia_org.service.Tests
{
	using System.Collections.Generic;
	using Xunit;
	using XDOPLib;

	/// <summary>
	/// Each job of PeltaNor, run on a stand-in DeviceService.
	/// </summary>
	public class PeltaNorTests
	{
		private DeviceService service = new DeviceService(PeltaNor.CodeGeneratorServiceType,"device-1");

		/// <summary>
		/// Version 1 and a higher version of the service type are wrapped.
		/// </summary>
		[Fact]
		public void WrapsPeltaNorServiceOfVersionOneOrHigher()
		{
			new PeltaNor(service);
			new PeltaNor(new DeviceService("urn:schemas-galdevia-org:service:PeltaNor:2","device-2"));
		}

		/// <summary>
		/// Another type, a version that is not a number and version 0 are refused with 1062.
		/// </summary>
		[Theory]
		[InlineData("urn:schemas-galdevia-org:service:Other:1")]
		[InlineData("urn:schemas-galdevia-org:service:PeltaNor:x")]
		[InlineData("urn:schemas-galdevia-org:service:PeltaNor:0")]
		public void RefusesOtherServices(string serviceType)
		{
			XDOPAPIException error = Assert.Throws<XDOPAPIException>(() => new PeltaNor(new DeviceService(serviceType,"device-2")));
			Assert.Equal(1062,error.ErrorCode);
		}

		/// <summary>
		/// The identity comes from the service, and the type check ignores the version.
		/// </summary>
		[Fact]
		public void Identifies()
		{
			ISPeltaNor peltaNor = new PeltaNor(service);
			Assert.Equal(PeltaNor.CodeGeneratorServiceType,peltaNor.ServiceType);
			Assert.Equal("device-1",peltaNor.ServiceId);
			Assert.True(peltaNor.IsServiceOfType(PeltaNor.CodeGeneratorServiceType));
			Assert.False(peltaNor.IsServiceOfType(""));
			Assert.False(peltaNor.IsServiceOfType("PeltaNor"));
		}

		/// <summary>
		/// Loading is forwarded to the wrapper's ServiceLoading.
		/// </summary>
		[Fact]
		public void LoadsService()
		{
			ISPeltaNor peltaNor = new PeltaNor(service);
			List<string> calls = new List<string>();
			peltaNor.ServiceLoading += (serviceId, startLoading) => calls.Add(serviceId + " " + startLoading);
			peltaNor.LoadService();
			Assert.True(peltaNor.ServiceLoaded);
			Assert.Equal(new[] { "device-1 True", "device-1 False" },calls);
		}

		/// <summary>
		/// The six actions reach the device under their own names.
		/// </summary>
		[Fact]
		public void RunsActions()
		{
			ISPeltaNor peltaNor = new PeltaNor(service);
			peltaNor.BeginBPStudy();
			peltaNor.ClearBPReadings();
			peltaNor.EndBPStudy();
			peltaNor.RecallBPValues();
			peltaNor.StartBPSample();
			peltaNor.StopBPSample();
			Assert.Equal(new[] { "BeginBPStudy", "ClearBPReadings", "EndBPStudy", "RecallBPValues", "StartBPSample", "StopBPSample" },service.Actions);
		}

		/// <summary>
		/// Message reads the device's variable.
		/// </summary>
		[Fact]
		public void ReadsMessage()
		{
			ISPeltaNor peltaNor = new PeltaNor(service);
			service.SetVariable("Message","120/80");
			Assert.Equal("120/80",peltaNor.Message);
		}

		/// <summary>
		/// MessageChanged tells each new Message, gives a later subscriber the last one, and subscribes anew after all are removed.
		/// </summary>
		[Fact]
		public void TellsMessageChanges()
		{
			ISPeltaNor peltaNor = new PeltaNor(service);
			List<string> first = new List<string>();
			List<string> second = new List<string>();
			List<string> third = new List<string>();
			OnChangePeltaNorMessage firstHandler = newValue => first.Add(newValue);
			OnChangePeltaNorMessage secondHandler = newValue => second.Add(newValue);
			peltaNor.MessageChanged += firstHandler;
			service.SetVariable("Message","one");
			service.SetVariable("Other",1);
			Assert.Equal(new[] { "one" },first);
			peltaNor.MessageChanged += secondHandler;
			Assert.Equal(new[] { "one" },second);
			peltaNor.MessageChanged -= firstHandler;
			peltaNor.MessageChanged -= secondHandler;
			peltaNor.MessageChanged += newValue => third.Add(newValue);
			service.SetVariable("Message","two");
			Assert.Equal(new[] { "two" },third);
			Assert.Equal(new[] { "one" },first);
		}
	}
}
