using System;
using System.Collections.Generic;

namespace LanleVan.Framework.DebugConsole
{
	class CommandLineInfo
	{
	    #region CONSTRUCTORS

	    /// <summary>
	    /// Chains to the parameterless constructor so Parameters is an empty array, not null, when
	    /// no parameters are parsed.
	    /// </summary>
	    public CommandLineInfo(string cmdline)
	        :this()
	    {
	        Parse(cmdline);
	    }

        public CommandLineInfo()
        {
            Parameters = new string[0];
        }

		#endregion
	    #region PROPERTIES

        public bool HasCommand
	    {
	        get
	        {
	            return !String.IsNullOrEmpty(Command);
	        }
	    }

        public string Command
        {
            get;
            protected set;
        }

        public string[] Parameters
        {
            get;
            protected set;
        }

		#endregion
		#region SETUP
        //FORMAT: Command <params type .... var> OPTIONAL <ret type>

		public void Parse(string cmdline)
		{
			//Get rid of trailing while space
			string line = cmdline.TrimEnd();
			List<string> tokens = new List<string>();

			//Scan to the end of the first token (the command)
			int it = 0;
			for( ; it<line.Length; ++it)
			{
				if(line[it]==' ')
					break;
			}
			//No point parsing the parameters if we don't have a command, or we don't have any parameters
			Command = line.Substring(0,it).ToLower();
			// A line with no space has no parameters, leaving Parameters empty.
			if(it==line.Length)
				return;
			//Skip the space as well
			++it;
			//Set this outside of the loop for the edge case there is no command, just parameters
			int start = it;
			//and some handy state variables
			bool quoted = false;
			bool lastToken = false;

		    while (it < line.Length)
		    {
                //Support for embedded strings
		        if (line[it] == '\"')
		        {
		            //Starting quote, step past it, and flag as quoted.
		            if(!quoted && (it == start))
		            {
		                ++start;
		                quoted = true;
		            }
                    //Ending quote (only if not the first index - we allow that above), wrap up the token
                    else if (quoted)
		            {
                        //Don't count escaped quotes
                        int preIdx = it-1;
		                // A quote preceded by a backslash is escaped and does not close the token;
		                // the escape is removed at the point of collection.
		                if(preIdx > 0 && line[preIdx]!='\\')
		                {
		                    lastToken = true;
                            //Don't ++it here, leave it on the quote for the substring
                        }
		                else
		                {
		                    ++it;
		                    continue;
		                }
		            }
		        }
                
                // Only the first space after a token ends it; the spaces after that are skipped.
                if (line[it] == ' ' && !quoted)
                {
                    if (it == start)
                        ++start;
                    else
                        lastToken = true;
                }

                if (lastToken)
                {
                    // For a quoted token the end index sits on the closing quote, so the quote is
                    // excluded.
                    string token = line.Substring(start, it-start);
                    //Clean up any fancy quotes
                    if (quoted)
                    {
                        token = token.Replace("\\\"", "\"");
                        quoted = false;
                        // Steps past the closing quote so the following space is skipped by start
                        // = it+1.
                        ++it;
                    }
                    
                    tokens.Add(token);
                    start = it+1;
                    lastToken = false;
                }
                ++it;
		    }
			//Add in any remaining token
			if(start < line.Length)
				tokens.Add(line.Substring(start,line.Length-start));

			Parameters = tokens.ToArray();
		}
		#endregion
	}
}
