using System;
using Android.Runtime;

namespace Com.Welsadex.Sdk
{
	/// <summary>
	/// Binds the Java interface com.welsadex.sdk.FrequencyMeasurer. A Java object that implements it is wrapped by
	/// IFrequencyMeasurerInvoker, which the Register attribute names.
	/// </summary>
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.welsadex.sdk']/interface[@name='FrequencyMeasurer']"
	[Register ("com/welsadex/sdk/FrequencyMeasurer", "", "Com.Welsadex.Sdk.IFrequencyMeasurerInvoker")]
	public partial interface IFrequencyMeasurer : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.welsadex.sdk']/interface[@name='FrequencyMeasurer']/method[@name='dataAudio' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("dataAudio", "([BIII)V", "GetDataAudio_arrayBIIIHandler:Com.Welsadex.Sdk.IFrequencyMeasurerInvoker, Com.Welsadex.Sdk")]
		void DataAudio (byte[]? p0, int p1, int p2, int p3);
	}
}
