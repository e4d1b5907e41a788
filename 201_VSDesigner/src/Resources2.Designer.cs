internal sealed class Resources2
{
	#region ConstructorsDesignTime
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
	private Resources2() {}
	#endregion

	#region Properties

	private static global::System.Resources.ResourceManager resourceMan = null;

	public static bool IsManagerCreated
	{
		get
		{
			return resourceMan != null;
		}
	}

	public static void EnsureManager()
	{
		if( !IsManagerCreated )
		{
			resourceMan = new global::System.Resources.ResourceManager( typeof( Resources2 ).ToString(), new Resources2().GetType().Assembly );
		}
	}

	private static string GetString( string resourceName )
	{
		EnsureManager();
		string retVal = resourceMan.GetString( resourceName );
		if( retVal is null )
		{
			throw new NationalInstruments.VSDesigner.ErrorHandling.MStudioException( "IDS_UNDEFINED_RESOURCE", resourceName );
		}
		return retVal;
	}

	private static stdole.IPictureDisp GetPicture( string resourceName )
	{
		EnsureManager();
		object resourceObject = resourceMan.GetObject( resourceName );
		if( resourceObject is null )
		{
			throw new NationalInstruments.VSDesigner.ErrorHandling.MStudioException( "IDS_UNDEFINED_RESOURCE", resourceName );
		}
		System.Drawing.Bitmap bitmap = resourceObject as System.Drawing.Bitmap;
		System.IntPtr hBitmap = bitmap.GetHbitmap();
		bitmap.Dispose();
		if( hBitmap == System.IntPtr.Zero )
		{
			throw new System.ComponentModel.Win32Exception();
		}
		NationalInstruments.VSDesigner.DLLs.Win32Dll.PICTDESC pictDesc = new NationalInstruments.VSDesigner.DLLs.Win32Dll.PICTDESC();
		pictDesc.cbSizeofStruct = 20u;
		pictDesc.picType = 1u;	// PICTYPE_BITMAP ( = 1 )
		pictDesc.hImage = hBitmap;
		stdole.IPictureDisp iPictureDisp = null;
		int hr = NationalInstruments.VSDesigner.DLLs.Win32Dll.OleCreatePictureIndirect
		(
			ref pictDesc,
			ref NationalInstruments.VSDesigner.DLLs.Win32Dll.IID_IPictureDisp,
			true,		// fOwn
			ref iPictureDisp
		);
		if( hr < 0 )
		{
			throw new System.ComponentModel.Win32Exception( hr );
		}
		return iPictureDisp;
	}

	#endregion

	internal sealed class RootKeys
	{
		private RootKeys()
		{
		}

		public static string Text01 => GetString(StringDecoder.Decode("\u000F4145-4\u001F((5("));
		public static string Text02 => GetString(StringDecoder.Decode("\u0017?;)/(?7?4.\t./>35"));
		public static string Text03 => GetString(StringDecoder.Decode("\u0014;.354;6\u00134).(/7?4.)"));

		internal sealed class FirstGroupKeys
		{
			public static string Text01 => GetString(StringDecoder.Decode("\u001639?4)?\u0017;4;=?(\u0005\u000C?()354\u0014/78?("));
			public static string Text02 => GetString(StringDecoder.Decode("\u001639?4)?\u0017;4;=?(\u0005\u0018?.;\u001F>3.354"));
			public static string Text03 => GetString(StringDecoder.Decode("\u001639?4)?\u0017;4;=?(\u0005\u001F,;6/;.354\u001F>3.354"));
			public static string Text04 => GetString(StringDecoder.Decode("\u001639?4)?\u0017;4;=?(\u0005\t.;4>;(>\u001F>3.354"));
			public static string Text05 => GetString(StringDecoder.Decode("\u001639?4)?\u0017;4;=?(\u0005\n(5<?))354;6\u001F>3.354"));
			public static string Text06 => GetString(StringDecoder.Decode("\u001639?4)?\u0017;4;=?(\u0005\u001F4.?(*(3)?\u001F>3.354"));
		}

		internal sealed class SecondGroupKeys
		{
			private SecondGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0017\t./>35\u001B))?786#\u001E3(\u00145.\u001C5/4>"));
			public static string Text02 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0017\t./>35\u00134).;66\u001E3(\u00145.\u001C5/4>"));
			public static string Text03 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0017\t./>35\r3 ;(>\u001E3(\u00145.\u001C5/4>"));
			public static string Text04 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0013,3\u001E3(\u00145.\u001C5/4>"));
			public static string Text05 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0013,3\u0013496/>?\u001E3(\u00145.\u001C5/4>"));
			public static string Text06 => GetString(StringDecoder.Decode(""));
			public static string Text07 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0013,3\u001E(3,?(\u001E3(\u00145.\u001C5/4>"));
			public static string Text08 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u000C\"3\n4*\u001E3(\u00145.\u001C5/4>"));
			public static string Text09 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u000C\"3\n4*\u001638\u001E3(\u00145.\u001C5/4>"));
			public static string Text10 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u000C\"3\n4*\u0013496/>?\u001E3(\u00145.\u001C5/4>"));
			public static string Text11 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u000C\"3\n4*\u00118;)?\u001E3(\u00145.\u001C5/4>"));
			public static string Text12 => GetString(StringDecoder.Decode(""));
			public static string Text13 => GetString(StringDecoder.Decode(""));
			public static string Text14 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\t?.\u0017\t./>35\u00134).;66\u001E3("));
			public static string Text15 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0019,3\u0008?=3).(#\u0011?#\u00145.\u001C5/4>"));
			public static string Text16 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001E?.?(734?\u00134).;66?>\u0019,3\u000C?()354"));
			public static string Text17 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0019,3\u00134).;66\u001E3(\u00145.\u001C5/4>"));
			public static string Text18 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0019,3\u0013496/>?\u001E3(\u00145.\u001C5/4>"));
			public static string Text19 => GetString(StringDecoder.Decode(""));
			public static string Text20 => GetString(StringDecoder.Decode(""));
			public static string Text21 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0019,3\u00134).(\u001E3(\u00145.\u001C5/4>"));
			public static string Text22 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0019,3\u000E556)\u001638\u001E3(\u00145.\u001C5/4>"));
			public static string Text23 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0019,3\u0013,3\u00196;))\u001E(3,?(\n;.2\u00145.\u001C5/4>"));
			public static string Text24 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u000E556)\u001C5(\u000C9\u001957*54?4.\u001E3(\u00145.\u001C5/4>"));
			public static string Text25 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u000E556)\u001C5(\u000C9\u00134).(\u001E3(\u00145.\u001C5/4>"));
			public static string Text26 => GetString(StringDecoder.Decode("\u001954<3=\u001F((5(\u0017?));=?\u0005\u0018(5-)?\u001C5(\u00134).;66\u001E3(\u000E3.6?"));
		}

		internal sealed class ThirdGroupKeys
		{
			private ThirdGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u000C9\u001F((5(\u0017?));=?\u0005\u001957*36?(\u001954<3=/(;.354\u0008?<?(?49?\u001F((5("));
			public static string Text02 => GetString(StringDecoder.Decode("\u000C9\u001F((5(\u0017?));=?\u0005\u001954<3=/(;.354\u0008?<?(?49?\u001F((5("));
			public static string Text03 => GetString(StringDecoder.Decode("\u000C9\u001F((5(\u0017?));=?\u0005\u001954<3=/(;.354\u000E556)\u0008?<?(?49?\u001F((5("));
			public static string Text04 => GetString(StringDecoder.Decode("\u000C9\u001F((5(\u0017?));=?\u0005\n(50?9.\u0008?<?(?49?\u001F((5("));
			public static string Text05 => GetString(StringDecoder.Decode("\u000C9\u001F((5(\u0017?));=?\u0005\u0013.?7\u0019566?9.354\u0008?<?(?49?\u001F((5("));
			public static string Text06 => GetString(StringDecoder.Decode("\u000C9\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001E?.?(734?\n92\u001C36?"));
		}

		internal sealed class FourthGroupKeys
		{
			private FourthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u000C)\u001F((5(\u0017?));=?\u0005\u001F4,3(547?4.\u0008?<?(?49?\u001F((5("));
			public static string Text02 => GetString(StringDecoder.Decode("\u000C)\u001F((5(\u0017?));=?\u0005\u000E556\u00185\"\u0008?<?(?49?\u001F((5("));
		}

		internal sealed class FifthGroupKeys
		{
			private FifthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\u001957*54?4.\r3 ;(>\u001F((5(\u0017?));=?\u0005\n(50?9.\u0008?;>\u001546#\u001F((5("));
			public static string Text02 => GetString(StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\u001957*54?4.\r3 ;(>\u001F((5(\u0017?));=?\u0005\u001639\"\u001C36?\u0008?;>\u001546#\u001F((5("));
		}

		internal sealed class SixthGroupKeys
		{
			private SixthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u001B**\u0005\u00134.?(4?.\u00192?91\u0019544?9.354\u001C;36?>"));
		}

		internal sealed class SeventhGroupKeys
		{
			private SeventhGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u0012?6*\u0017?4/\u0019;*.354"));
		}

		internal sealed class EighthGroupKeys
		{
			private EighthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u000C)\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\n(50?9.\u001C36?\u001E5?)\u00145.\u001F\"3)."));
			public static string Text02 => GetString(StringDecoder.Decode("\u000C)\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\t56/.354\u001C36?\u001E5?)\u00145.\u001F\"3)."));
			public static string Text03 => GetString(StringDecoder.Decode("\u000C)\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\t?./*\t56/.354\u001E3("));
			public static string Text04 => GetString(StringDecoder.Decode("\u000C)\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\n(50?9.\u0019(?;.354\u001F((5("));
		}

		internal sealed class NinthGroupKeys
		{
			private NinthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u00134,;63>\u0019,3\n(50?9.\u001C36?"));
			public static string Text02 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u00134,;63>\u000F3(\u001C36?"));
			public static string Text03 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\n;()?\n(50?9.\u001C36?"));
			public static string Text04 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001E?.?(734?\n(50?9.\u000C?()354"));
			public static string Text05 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\n(50?9.\u000C?()354\u0018?65-\t3\""));
			public static string Text06 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001E?.?(734?\u000E;(=?.\u000E#*?"));
			public static string Text07 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001E?.?(734?\n(50?9.\u001C36?\n;.2"));
			public static string Text08 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001659;.?\u001C*\u0012?;>?("));
			public static string Text09 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001659;.?\u001C*\u00137*6?7?4.;.354"));
			public static string Text10 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001F\".(;9.\u000F3(\u0019;668;91)"));
			public static string Text11 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u00134,;63>\u001C*\u001C36?"));
			public static string Text12 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4)/**5(.?>\u001C*\u001C36?\u001C5(7;."));
			public static string Text13 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001C34>\u001C*\u0012?;>?(\u0015(\u00137*6"));
			public static string Text14 => GetString(StringDecoder.Decode("\u0019,3\n(50?9.\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001D?4?(;.?\u000F3(\u0019;668;91\u000E;86?"));
		}

		internal sealed class TenthGroupKeys
		{
			private TenthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u0019,3\u0008/4.37?\u001F((5(\u0017?));=?\u0005\u0008/4.37?\u00145.\u00134).;66?>"));
			public static string Text02 => GetString(StringDecoder.Decode("\u0019,3\u0008/4.37?\u001F((5(\u0017?));=?\u0005\u00134,;63>\u000F3(\u001C36?"));
			public static string Text03 => GetString(StringDecoder.Decode("\u0019,3\u0008/4.37?\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001E3)9;(>\n;4?6"));
			public static string Text04 => GetString(StringDecoder.Decode("\u0019,3\u0008/4.37?\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001E3)9;(>\u0017?4/"));
			public static string Text05 => GetString(StringDecoder.Decode("\u0019,3\u0008/4.37?\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u0008?.(3?,?\u000F3(\u001B..(38/.?"));
		}

		internal sealed class EleventhGroupKeys
		{
			private EleventhGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u001639?4)34=\u001F((5(\u0017?));=?\u0005\u0018?.;\u001F\"*3(?>"));
			public static string Text02 => GetString(StringDecoder.Decode("\u001639?4)34=\u001F((5(\u0017?));=?\u0005\u0018?.;\u001F\"*3(?>\u001E?.;36\u0017?));=?"));
			public static string Text03 => GetString(StringDecoder.Decode("\u001639?4)34=\u001F((5(\u0017?));=?\u0005\u00145\u001639?4)?"));
			public static string Text04 => GetString(StringDecoder.Decode("\u001639?4)34=\u001F((5(\u0017?));=?\u0005\u00145\u001639?4)?\u001E?.;36\u0017?));=?"));
		}

		internal sealed class TwelfthGroupKeys
		{
			private TwelfthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u0017\"-\u000E;)1\u001F((5(\u0017?));=?\u0005\u00195((/*.\u001E;.;\u001C36?"));
			public static string Text02 => GetString(StringDecoder.Decode("\u0017\"-\u000E;)1\u001F((5(\u0017?));=?\u0005\u00195((/*.\u001E;.;\u001C36?\u001C3\"\u00134<5(7;.354"));
			public static string Text03 => GetString(StringDecoder.Decode("\u0017\"-\u000E;)1\u001F((5(\u0017?));=?\u0005\u001B))3).;4.\u00145.\u00134).;66?>"));
		}

		internal sealed class ThirteenthGroupKeys
		{
			private ThirteenthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u001B>>\u0013.?7\r3 ;(>\u001F((5(\u0017?));=?\u0005\r3 ;(>\u001F((5("));
			public static string Text02 => GetString(StringDecoder.Decode("\u001B>>\u0013.?7\r3 ;(>\u001F((5(\u0017?));=?\u0005\u000C\t\0\u0005\u001C36?\u001F((5("));
			public static string Text03 => GetString(StringDecoder.Decode("\u001B>>\u0013.?7\r3 ;(>\u001F((5(\u0017?));=?\u0005\u000E?7*6;.?\u001C36?\u00145.\u001C5/4>"));
			public static string Text04 => GetString(StringDecoder.Decode("\u001B>>\u0013.?7\r3 ;(>\u001F((5(\u0017?));=?\u0005\n(50?9.\u001C36?\u001B6(?;>#\u001F\"3).)"));
			public static string Text05 => GetString(StringDecoder.Decode("\u001B>>\u0013.?7\r3 ;(>\u001F((5(\u0017?));=?\u0005\u0019;4.\u0018?=34\r3.2\u0014/78?("));
		}

		internal sealed class FourteenthGroupKeys
		{
			private FourteenthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u001B>>\u0013.?7\r3 ;(>\u0005\u001C36?\u0014;7?\u001B6(?;>#\u001F\"3).)"));
		}

		internal sealed class FifteenthGroupKeys
		{
			private FifteenthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u001B>>\u00134\u0017;4;=?(\u001F((5(\u0017?));=?\u0005\u001B>>\u00134\u001E3(?9.5(#\u00145.\u001C5/4>"));
			public static string Text02 => GetString(StringDecoder.Decode("\u001B>>\u00134\u0017;4;=?(\u001F((5(\u0017?));=?\u0005\u00145.\u001B))?786#\u0017?));=?"));
			public static string Text03 => GetString(StringDecoder.Decode("\u001B>>\u00134\u0017;4;=?(\u001F((5(\u0017?));=?\u0005\u001C36?\u00165;>\u0017?));=?"));
			public static string Text04 => GetString(StringDecoder.Decode("\u001B>>\u00134\u0017;4;=?(\u001F((5(\u0017?));=?\u0005\u001B>>\u00134\u00165;>\u001F((5("));
			public static string Text05 => GetString(StringDecoder.Decode("\u001B>>\u00134\u0017;4;=?(\u001F((5(\u0017?));=?\u0005\u001C;36?>\u000E5\u001D?.\u000E#*?)\u001C(57\u001B))?786#"));
		}

		internal sealed class SixteenthGroupKeys
		{
			private SixteenthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\r3 ;(>\n;.2\u001E5?)\u00145.\u001F\"3)."));
			public static string Text02 => GetString(StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\n(50?9.\u001E;.;\u001C36?\u00145.\u001C5/4>"));
			public static string Text03 => GetString(StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\n(50?9.\u001C36?\u001B6(?;>#\u001F\"3).)"));
			public static string Text04 => GetString(StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\n(50?9.\u000E?7*6;.?\u001C36?\u00145.\u001C5/4>"));
			public static string Text05 => GetString(StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\n(50?9.\r3 ;(>\u001F((5(\u0017?));=?\u0005\u000F4;86?\u000E5\u001D?4?(;.?\u001C36?\u001C(57\u000E?7*6;.?"));
		}

		internal sealed class ReservedKeys
		{
			private ReservedKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode(""));
			public static string Text02 => GetString(StringDecoder.Decode(""));
			public static string Text03 => GetString(StringDecoder.Decode("\u001E5.\u0014\u001F\u000E\u001957*54?4.\u000C3?-\u0005\u001E?*?4>?4.)\r;(434=\u000B/?).354"));
		}

		internal sealed class EighteenthGroupKeys
		{
			private EighteenthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u000E3.6?"));
			public static string Text02 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u001954,?()354\u0015*.354)"));
			public static string Text03 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\n(57*.\u001C5(\u001954,?()354"));
			public static string Text04 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u001B/.57;.39;66#\u001954,?(."));
			public static string Text05 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u001E5\u00145.\n(57*.\u0015(\u001954,?(."));
			public static string Text06 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u001B>>\u00134\n(?<?(?49?)"));
			public static string Text07 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u001E3)*6;#\t/99?))\u0017?));=?"));
			public static string Text08 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u0018;91/*\n(50?9.\u001C36?)"));
			public static string Text09 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u001E3)*6;#\u0019,3\u00134).(\u001E(3,?(\r;(434="));
			public static string Text10 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u0012?6*"));
			public static string Text11 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u00151"));
			public static string Text12 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u0019;49?6"));
			public static string Text13 => GetString(StringDecoder.Decode("\n(?<)\u001E3;65=\u0005\u0008?)?.\u000E55685\""));
		}

		internal sealed class NineteenthGroupKeys
		{
			private NineteenthGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u00195>?\u001D?4?(;.5(\u001F((5(\u0017?));=?)\u0005\u0016;4=/;=?\u00145.\t/**5(.?>"));
			public static string Text02 => GetString(StringDecoder.Decode("\u00195>?\u001D?4?(;.5(\u001F((5(\u0017?));=?)\u0005\u0019;4.\u001D?.\u0008?93*?\n(59?))5("));
			public static string Text03 => GetString(StringDecoder.Decode("\u00195>?\u001D?4?(;.5(\u001F((5(\u0017?));=?)\u0005\u0019;4.\u001D?.\t5/(9?\u00195>?\u001D?4?(;.5("));
		}

		internal sealed class TwentiethGroupKeys
		{
			private TwentiethGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode(""));
			public static string Text02 => GetString(StringDecoder.Decode(""));
			public static string Text03 => GetString(StringDecoder.Decode(""));
			public static string Text04 => GetString(StringDecoder.Decode(""));
			public static string Text05 => GetString(StringDecoder.Decode("\u00195>?\u001D?4?(;.5(\u0005\u001D?4?(39\u0017?));=?\u00156>\u000C;6/?"));
			public static string Text06 => GetString(StringDecoder.Decode("\u00195>?\u001D?4?(;.5(\u0005\u001D?4?(39\u0017?));=?\u0014?-\u000C;6/?"));
		}

		internal sealed class TwentyFirstGroupKeys
		{
			private TwentyFirstGroupKeys()
			{
			}

			public static string Text01 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u000E3.6?"));
			public static string Text02 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001E?)9(3*.354"));
			public static string Text03 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u000E;)1\u001E?)9(3*.354"));
			public static string Text04 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001D*38\u000E;)1\u0016341\u0016;8?6"));
			public static string Text05 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u000C3);\u000E;)1\u0016341\u0016;8?6"));
			public static string Text06 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001E;+\u000E;)1\u0016341\u0016;8?6"));
			public static string Text07 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001D*38\u000E;)1\u00192?9185\""));
			public static string Text08 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u000C3);\u000E;)1\u00192?9185\""));
			public static string Text09 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001E;+\u000E;)1\u00192?9185\""));
			public static string Text10 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001D*38\u000E;)1\u0016;8?6"));
			public static string Text11 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u000C3);\u000E;)1\u0016;8?6"));
			public static string Text12 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001E;+\u000E;)1\u0016;8?6"));
			public static string Text13 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001D*38\u000E;)1\u000E?\".\u00185\""));
			public static string Text14 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u000C3);\u000E;)1\u000E?\".\u00185\""));
			public static string Text15 => GetString(StringDecoder.Decode("\u000E;)1\t.?*\r34>5-\u001E3;65=\u0005\u001E;+\u000E;)1\u000E?\".\u00185\""));
		}
	}
}
