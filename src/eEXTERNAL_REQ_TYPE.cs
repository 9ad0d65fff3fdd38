/// <summary>
/// Kinds of external request: setup, banners, full-screen ads, rating, quit, purchase.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	RateApplication,
	ApplicationQuit,
	InAppNonConsumable
}
