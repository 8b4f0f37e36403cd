namespace XDOP.schemas_galdevia_org.service
{
	using System;
	using System.Collections.Generic;
	using XDOPLib;

	/// <summary>
	/// This is the Device Service Class and shoud not be called outside a Verified XDOP device.
	/// </summary>
	public class PeltaNor : ISPeltaNor
	{
		/// <summary>
		/// Returns the Service Type Definition.
		/// </summary>
		public static string CodeGeneratorServiceType
		{
			get
			{
				return "urn:schemas-galdevia-org:service:PeltaNor:1";
			}
		}

		/// <summary>
		/// The Service Type Definition.
		/// </summary>
		public string ServiceType
		{
			get
			{						
				return MyService.ServiceTypeIdentifier;
			}
		}

		/// <summary>
		/// This Service Type Identifier.
		/// </summary>
		public string ServiceId
		{
			get
			{						
				return MyService.Id;
			}
		}

		/// <summary>
		/// Returns them true specified type matches the Service Type Definition.
		/// </summary>
		/// <param name="serviceType">The service type without the version</param>
		public bool IsServiceOfType(string serviceType)
		{
			// An empty string returns false. A null argument throws on Length.
			if (serviceType.Length<1)
				return false;
			// The text after the last colon is taken as the version and ignored. For
			// "urn:schemas-galdevia-org:service:PeltaNor:1", the type given must equal
			// "urn:schemas-galdevia-org:service:PeltaNor", either as it is or without its version.
			int index = serviceType.LastIndexOf(":");
			if (index<0)
				return false;
			string typeLookingFor = serviceType.Substring(0,index);
			string typeWithoutVersion = MyService.ServiceTypeIdentifier.Substring(0,MyService.ServiceTypeIdentifier.LastIndexOf(":"));
			return typeLookingFor.Equals(typeWithoutVersion)||serviceType.Equals(typeWithoutVersion);
		}

		/// <summary>
		/// This will load the Service, You can only call this after you obtained a reference to the Service.
		/// </summary>
		public void LoadService()
		{	
			// The constructor always sets MyService, so this only matters if the field is later
			// cleared.
			if (MyService==null)
				throw new System.NullReferenceException("You must first connect to a device!");
			MyService.LoadService();
		}

		/// <summary>
		/// Returns true if loaded
		/// </summary>
		public bool ServiceLoaded
		{
			get
			{						
				if (MyService==null)
					throw new System.NullReferenceException("You must first connect to a device!");
				return MyService.ServiceLoaded;
			}
		}

		/// <summary>
		/// Returns the major version this class is mapped too.
		/// </summary>
		public int MajorVersion
		{
			get
			{
				// This is fixed at 1, independent of the version of the wrapped service, which may
				// be higher.
				return 1;
			}
		}

		/// <summary>
		/// Returns the minor version this class is mapped too.
		/// </summary>
		public int MinorVersion
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Raised while the service is loading
		/// </summary>
		public event ILoadServiceCallback ServiceLoading;
		/// <summary>
		/// Use this to only add the callback one time for the event(s) that need it.
		/// </summary>
		private object LockSubscribedToServiceEvents = new Object();
		/// <summary>
		/// These store all the variables that have been named with this Service.
		/// </summary>
		private Dictionary<string, object> MyVariableValues = new Dictionary<string,object>();
		/// <summary>
		/// The Service for this mapped class.
		/// </summary>
		private XDOPLib.IService MyService;
		/// <summary>
		/// This is the constructor for the service, you pass any XDOP service to it.
		/// </summary>
		public PeltaNor(XDOPLib.IService service)
		{
			int serviceTypeVersion = 1;
			// The part of the identifier before the last colon must match exactly. For
			// "urn:schemas-galdevia-org:service:PeltaNor:1" that part is
			// "urn:schemas-galdevia-org:service:PeltaNor". An identifier with no colon makes
			// Substring throw rather than raise 1062.
			if (service.ServiceTypeIdentifier.Substring(0,service.ServiceTypeIdentifier.LastIndexOf(":")).Equals("urn:schemas-galdevia-org:service:PeltaNor")==false)
				throw new XDOPAPIException(1062);
			int version;
			// The text after the last colon must parse as an int. For example, "...:PeltaNor:2"
			// gives 2, and "...:PeltaNor:x" throws 1062.
			if (int.TryParse(service.ServiceTypeIdentifier.Substring(service.ServiceTypeIdentifier.LastIndexOf(":")+1),out version)==false)
				throw new XDOPAPIException(1062);
			// Versions from 1 upward are accepted; only a version below 1 is rejected.
			if (serviceTypeVersion>version)
				throw new XDOPAPIException(1062);
			MyService = service;
			// Loading notifications are forwarded to ServiceLoading for as long as this wrapper
			// exists.
			MyService.ServiceLoading += new ILoadServiceCallback(MyLoadServiceCallback);
		}

		/// <summary>
		/// This is used for the device subscription.
		/// </summary>
		private bool SubscribedToServiceEvents;
		/// <summary>
		/// This adds a local callback to the XDOP Service used by this class.
		/// </summary>
		private void AddEventCallback()
		{
			// The service callback is registered only after the service has loaded, and at most
			// once while SubscribedToServiceEvents stays true.
			if (MyService.ServiceLoaded)
			{
				lock(LockSubscribedToServiceEvents)
				{
					if (SubscribedToServiceEvents==false)
					{
						SubscribedToServiceEvents = true;
						MyService.AddCallback(new XDOPLib.IServiceCallback(XDOPServiceCallback));
					}
				}
			}
		}

		/// <summary>
		/// This method will be called when the service is loading, it will be useful if you need to block until a service is loaded.
		/// </summary>
		private void MyLoadServiceCallback(string serviceId, bool startLoading)
		{
			ILoadServiceCallback handlers = ServiceLoading;
			if (handlers!=null)
				handlers(serviceId,startLoading);
		}

		/// <summary>
		/// This is the Device Service with given path elsafen-com:Service:PeltaNor:1
		/// </summary>		
		private void XDOPServiceCallback(string reason, XDOPLib.IService service, string varName, object value)
		{	
			// The callback may be raised for other services, so only changes from the wrapped
			// service are cached or forwarded.
			if (service.Equals(MyService)==false)
				return;
			// The cache is written under lockMessage, which MessageChanged's add holds while it reads
			// it, and the handlers are taken there too: one added later got this value from the cache.
			OnChangePeltaNorMessage handlers;
			lock(lockMessage)
			{
				// Remove then Add keeps one entry per variable name; the newest value replaces the old
				// one.
				if (MyVariableValues.ContainsKey(varName))
					MyVariableValues.Remove(varName);
				MyVariableValues.Add(varName,value);
				handlers = EventStorageMessage;
			}
			// Only Message raises an event. Other variables are cached but not forwarded. The
			// value is cast to String, so a non-string value throws here.
			if (varName.Equals("Message")==true)
			{
				if (handlers!=null)
					handlers((String)value);
			}
		}

		/// <summary>
		/// This is the Device Service BeginBPStudy Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>		
		public void BeginBPStudy()
		{
			Dictionary<string, object> parameters = new Dictionary<string,object>();
			Dictionary<string, object> returnValues = new Dictionary<string,object>();
			// There are no parameters, and the result and return values are not read. Any failure
			// surfaces only as an exception from InvokeAction.
			MyService.InvokeAction("BeginBPStudy",parameters,ref returnValues);			
		}

		/// <summary>
		/// This is the Device Service ClearBPReadings Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>		
		public void ClearBPReadings()
		{
			Dictionary<string, object> parameters = new Dictionary<string,object>();
			Dictionary<string, object> returnValues = new Dictionary<string,object>();
			MyService.InvokeAction("ClearBPReadings",parameters,ref returnValues);			
		}

		/// <summary>
		/// This is the Device Service EndBPStudy Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>		
		public void EndBPStudy()
		{
			Dictionary<string, object> parameters = new Dictionary<string,object>();
			Dictionary<string, object> returnValues = new Dictionary<string,object>();
			MyService.InvokeAction("EndBPStudy",parameters,ref returnValues);			
		}

		/// <summary>
		/// This is the Device Service RecallBPValues Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>		
		public void RecallBPValues()
		{
			Dictionary<string, object> parameters = new Dictionary<string,object>();
			Dictionary<string, object> returnValues = new Dictionary<string,object>();
			MyService.InvokeAction("RecallBPValues",parameters,ref returnValues);			
		}

		/// <summary>
		/// This is the Device Service StartBPSample Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>		
		public void StartBPSample()
		{
			Dictionary<string, object> parameters = new Dictionary<string,object>();
			Dictionary<string, object> returnValues = new Dictionary<string,object>();
			MyService.InvokeAction("StartBPSample",parameters,ref returnValues);			
		}

		/// <summary>
		/// This is the Device Service StopBPSample Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>		
		public void StopBPSample()
		{
			Dictionary<string, object> parameters = new Dictionary<string,object>();
			Dictionary<string, object> returnValues = new Dictionary<string,object>();
			MyService.InvokeAction("StopBPSample",parameters,ref returnValues);			
		}

		/// <summary>
		/// This is the Device Service Message Variable with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		public string Message 
		{
			get
			{
				
				// This asks the device directly and does not read the cached value kept by the
				// callback.
				return (String)MyService.QueryVariable("Message");
			}
		}

		/// <summary>
		/// Storage
		/// </summary>
		private OnChangePeltaNorMessage EventStorageMessage;

		private object lockMessage = new object();
		/// <summary>
		/// This is the Device Service Message Notification Event  with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		public event OnChangePeltaNorMessage MessageChanged
		{
			add
			{	
				// lockMessage is taken before LockSubscribedToServiceEvents here and in remove.
				// Any new code that takes both must use the same order.
				lock(lockMessage)
				{
					lock(LockSubscribedToServiceEvents)
					{
						// The first subscriber registers the service callback, and no value is
						// cached yet. A later subscriber is called at once with the last cached
						// Message, so it need not wait for the next change.
						if (SubscribedToServiceEvents==false)
							MyService.AddCallback(new XDOPLib.IServiceCallback(XDOPServiceCallback));
						else
						{
							if (MyVariableValues.ContainsKey("Message"))
								value((String)MyVariableValues["Message"]);
						}
						// Set after either branch, so every later add takes the cached-value path.
						// Both locks are held, so AddEventCallback cannot register a second
						// callback at the same time.
						SubscribedToServiceEvents = true;
					}
					EventStorageMessage+=value;	
				}
			}
			remove
			{
				lock(lockMessage)
				{
					EventStorageMessage-=value;
					lock(LockSubscribedToServiceEvents)
					{
						if (SubscribedToServiceEvents==true)
						{
							// Reached only while subscribed. After the remove above, the service
							// callback is dropped once no MessageChanged handler is left.
							if ((EventStorageMessage==null)||(EventStorageMessage.GetInvocationList().Length==0))
							{
								MyService.RemoveCallback(new XDOPLib.IServiceCallback(XDOPServiceCallback));
								SubscribedToServiceEvents=false;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// This interface defines the XDOP Service with the given type urn:schemas-galdevia-org:service:PeltaNor:1. <br/>
	/// It is generated for Device Service: elsafen-com:Service:PeltaNor:1
	/// </summary>
	public interface ISPeltaNor : CodeGenerator.IServiceObject
	{
		/// <summary>
		/// This is the Device Service Message Variable with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		string Message		
		{
			get;
		}

		/// <summary>
		/// This is the Device Service Message Notification Event  with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		event OnChangePeltaNorMessage MessageChanged;

		/// <summary>
		/// This is the Device Service BeginBPStudy Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		void BeginBPStudy();

		/// <summary>
		/// This is the Device Service ClearBPReadings Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		void ClearBPReadings();

		/// <summary>
		/// This is the Device Service EndBPStudy Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		void EndBPStudy();

		/// <summary>
		/// This is the Device Service RecallBPValues Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		void RecallBPValues();

		/// <summary>
		/// This is the Device Service StartBPSample Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		void StartBPSample();

		/// <summary>
		/// This is the Device Service StopBPSample Method with given path elsafen-com:Service:PeltaNor:1
		/// </summary>
		void StopBPSample();
	}
	
	public delegate void OnChangePeltaNorMessage(string newValue);
}
