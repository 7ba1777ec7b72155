// Stand-in for the Silverlight plug-in's start: it creates the application and runs it through the runtime's stand-in.
new SilverlightApplication1.App().Run(System.Console.Out);
