// Stand-in for the imaging toolkit's OCR language enum (its OCR engine's header): only the members the code names.
public enum L_OcrLanguage
{
	English,
	French,
	German,
	Spanish,
}
