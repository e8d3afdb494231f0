/// <summary>
/// Pairs a zone id string with an ADCVideoZoneType value; the constructor sets both public fields,
/// which remain writable afterwards.
/// </summary>
public class ADCVideoZone
{

	// __ Variables ___________________________________________________________________

	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;

	// __ Constructor _________________________________________________________________

	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType)
	{
		this.zoneId = newZoneId;
		this.zoneType = newVideoZoneType;
	}
}
