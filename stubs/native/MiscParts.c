/* Stand-in for the device's MiscParts.dll, as DPITool calls it: the screen resolution and the
 * scaling of sizes laid out at 96 DPI. The office program runs at 96 DPI, so sizes stay as
 * they are and DpiX reports 96. */

static const int BaseDpi = 96;

int DpiX(void)
{
	return BaseDpi;
}

int ChangeSizeX(int x)
{
	return x * DpiX() / BaseDpi;
}

int ChangeSizeY(int y)
{
	return y * DpiX() / BaseDpi;
}

int GetWidth(int width)
{
	return ChangeSizeX(width);
}

int GetHeight(int height)
{
	return ChangeSizeY(height);
}
