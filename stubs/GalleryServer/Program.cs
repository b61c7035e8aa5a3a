// Stands in for the image and update server: hosts the update server's GateKeeper and GalleryUpdater
// over Remoting HTTP on 127.0.0.1, and the image server's WCF service (see ImageServerService.cs), over
// the store kept in a folder (see Store.cs).
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace GalleryServer
{
	public class Program
	{
		public static Store Store;

		// GalleryServer.exe [port] [store folder] [--add-user NAME PASSWORD]
		// Port and folder default to GALLERY_SERVER_PORT (8085) and GALLERY_SERVER_STORE (store).
		// The image server listens on GALLERY_IMAGE_SERVER_PORT (8731).
		public static int Main(string[] args)
		{
			string port = Environment.GetEnvironmentVariable("GALLERY_SERVER_PORT") ?? "8085";
			string folder = Environment.GetEnvironmentVariable("GALLERY_SERVER_STORE") ?? "store";
			ArrayList positional = new ArrayList();
			for(int i = 0; i < args.Length; i++)
			{
				if(args[i].StartsWith("--"))
					i += 2;
				else
					positional.Add(args[i]);
			}
			if(positional.Count > 0)
				port = (string)positional[0];
			if(positional.Count > 1)
				folder = (string)positional[1];
			Store = new Store(folder);
			for(int i = 0; i + 2 < args.Length; i++)
			{
				if(args[i] == "--add-user")
					Store.AddUser(args[i + 1], args[i + 2], 1, "");
			}

			IDictionary props = new Hashtable();
			props["name"] = "GalleryServer";
			props["port"] = int.Parse(port);
			props["bindTo"] = "127.0.0.1";
			props["machineName"] = "127.0.0.1";
			BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
			formatter.TypeFilterLevel = TypeFilterLevel.Full;
			formatter.Next = new ObjectSecuritySinkProvider();
			ServerEncryptionSinkProvider encryption = new ServerEncryptionSinkProvider();
			encryption.Next = formatter;
			ChannelServices.RegisterChannel(new HttpServerChannel(props, encryption), false);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(GateKeeper), "GateKeeper", WellKnownObjectMode.Singleton);
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(GalleryUpdater), "GalleryUpdater", WellKnownObjectMode.Singleton);
			Console.WriteLine("GalleryServer listening on http://127.0.0.1:" + port + "/ (GateKeeper, GalleryUpdater), store " + folder);
			try
			{
				ImageServer.ImageServerService.Open(Store, int.Parse(Environment.GetEnvironmentVariable("GALLERY_IMAGE_SERVER_PORT") ?? "8731"));
			}
			catch(Exception e)
			{
				Console.WriteLine("Image server not started: " + e.Message);
			}
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
