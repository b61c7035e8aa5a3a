/*
 * Encode turns a ParameterMap into a ParameterDef, and Decode turns an int into a SimpleParameter.
 */
namespace Peldevel.Gallery.Devices.Parameters.ParamEncoder
{
    public interface iParamEncoder
    {
        ParameterDef Encode(ParameterMap parameters);

        SimpleParameter Decode(int val);

        byte [] getByte(ParameterGroup parameter);
    }
}
