using System;
using Android.Runtime;

namespace Com.Welsadex.Sdk.Parser
{
	/// <summary>
	/// Binds the Java interface com.welsadex.sdk.parser.IRecordedMatchResult: a match in recorded content, with the
	/// segment and the time elapsed since its start. Type comes from IMatchResult, which it extends.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IRecordedMatchResult']"
	[Register ("com/welsadex/sdk/parser/IRecordedMatchResult", "", "Com.Welsadex.Sdk.Parser.IRecordedMatchResultInvoker")]
	public partial interface IRecordedMatchResult : global::Com.Welsadex.Sdk.Parser.IMatchResult {

		long ElapstedTimeFromStart {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IRecordedMatchResult']/method[@name='getElapstedTimeFromStart' and count(parameter)=0]"
			[Register ("getElapstedTimeFromStart", "()J", "GetGetElapstedTimeFromStartHandler:Com.Welsadex.Sdk.Parser.IRecordedMatchResultInvoker, Com.Welsadex.Sdk")] get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IRecordedMatchResult']/method[@name='setElapstedTimeFromStart' and count(parameter)=1 and parameter[1][@type='long']]"
			[Register ("setElapstedTimeFromStart", "(J)V", "GetSetElapstedTimeFromStart_JHandler:Com.Welsadex.Sdk.Parser.IRecordedMatchResultInvoker, Com.Welsadex.Sdk")] set;
		}

		int Segment {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk.parser']/interface[@name='IRecordedMatchResult']/method[@name='getSegment' and count(parameter)=0]"
			[Register ("getSegment", "()I", "GetGetSegmentHandler:Com.Welsadex.Sdk.Parser.IRecordedMatchResultInvoker, Com.Welsadex.Sdk")] get;
		}
	}
}
