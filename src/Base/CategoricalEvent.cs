namespace IXVIVEL.Base
{
}
