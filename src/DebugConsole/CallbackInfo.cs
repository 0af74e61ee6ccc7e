/*
 * Wraps a delegate so a console command can call it dynamically and describe it. The constructor
 * rejects null, then inspects the method once. It records whether the method is usable, whether
 * its last parameter is a params array, and whether it returns a value. The properties only report
 * those cached results. GetDescription reads a CommandDescriptionAttribute on the method, and
 * ToString lists its parameters.
 */
using System;
using System.Reflection;

namespace LanleVan.Framework.DebugConsole
{
	public class CallbackInfo
	{
	    private Delegate _callbackFunc;
	    private bool _isValidCallBack;
	    private bool _hasParamArray;
	    private bool _hasReturnValue;

		public CallbackInfo(Delegate cbFunc)
		{
			if(cbFunc==null) 
			{
                throw new ArgumentNullException("The specified callback function must not be a NULL value!");
			}

		    _callbackFunc = cbFunc;
            _isValidCallBack = ValidateCallback();
		}

	    public object Invoke(params object[] args)
	    {
            // The arguments must match the parameter list in count and type, or DynamicInvoke
            // throws.
            return _callbackFunc.DynamicInvoke(args);
	    }

	    public ParameterInfo[] GetParameters()
	    {
	        return _callbackFunc.Method.GetParameters();
	    }

        public bool HasReturnValue
	    {
            get
            {
                return _hasReturnValue;
            }
	    }

	    public string GetDescription()
	    {
	        CommandDescriptionAttribute descAttrib = Attribute.GetCustomAttribute(_callbackFunc.Method, typeof(CommandDescriptionAttribute)) as CommandDescriptionAttribute;
            if(descAttrib!=null)
                return descAttrib.Description;
	        return String.Empty;
	    }

        public bool HasParameterArray
	    {
            get
            {
                return _hasParamArray;
            }
	    }

        public bool IsValidCommand
	    {
	        get
	        {
	            return _isValidCallBack;
	        }
	    }

	    public sealed override string ToString()
	    {
	        ParameterInfo[] paramInfo = GetParameters();
	        string result = String.Empty;
            foreach (ParameterInfo info in paramInfo)
            {
                bool hasParamArrayAttrib = Attribute.IsDefined(info, typeof(ParamArrayAttribute));

                if (!hasParamArrayAttrib)
                {
                    // Each parameter becomes "<Type>name", so an int named count gives
                    // "<Int32>count". The trailing space is trimmed after the loop.
                    result += String.Format("<{0}>{1} ", info.ParameterType.Name, info.Name);
                }
                else
                {
                    result += String.Format("<params {0}>{1} ", info.ParameterType.Name, info.Name);
                }
            }
            return result.Trim();
	    }

	    private bool ValidateCallback()
	    {
	        if (_callbackFunc.Method.IsAbstract)
                return false;
            if (_callbackFunc.Method.IsConstructor)
                return false;

            ParameterInfo[] paramInfo = GetParameters();

            for(int i=0; i<paramInfo.Length; ++i)
            {
                // An out parameter makes the callback invalid. This returns early, so
                // _hasParamArray and _hasReturnValue stay false.
                if (paramInfo[i].IsOut)
                    return false;
            }

            if(paramInfo.Length>=1)
            {
                // Only the last parameter is checked, since C# allows params only there.
                _hasParamArray |= Attribute.IsDefined(paramInfo[paramInfo.Length-1], typeof(ParamArrayAttribute));
            }

            _hasReturnValue = !_callbackFunc.Method.ReturnType.Equals(typeof(void));
	        return true;
	    }
	}
}
