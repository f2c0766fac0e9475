using System;
using Android.Runtime;

namespace Com.Welsadex.Sdk.Parser
{
	/// <summary>
	/// Binds the Java interface com.welsadex.sdk.parser.IMatchResult, the type every match result reports. A Java
	/// object that implements it is wrapped by IMatchResultInvoker.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IMatchResult']"
	[Register ("com/welsadex/sdk/parser/IMatchResult", "", "Com.Welsadex.Sdk.Parser.IMatchResultInvoker")]
	public partial interface IMatchResult : IJavaObject {

		global::Com.Welsadex.Sdk.Parser.EMatchType Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IMatchResult']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Lcom/welsadex/sdk/parser/EMatchType;", "GetGetTypeHandler:Com.Welsadex.Sdk.Parser.IMatchResultInvoker, Com.Welsadex.Sdk")] get;
		}
	}
}
