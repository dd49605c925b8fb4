/*
 * Exception carrying a message, with its public Error field preset to -999.
 */
using System;

namespace TorraTra.Isam
{
	public class VeltalinException : System.Exception
	{
		public VeltalinException( String msg ) : base( msg ) { Error = -999; }

		public int Error;
	}
}
