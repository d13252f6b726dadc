namespace AxLibCOM
{
}
