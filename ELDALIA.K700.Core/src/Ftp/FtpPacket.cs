using System;

namespace ELDALIA.K700.Core.Ftp
{
	/// <summary>
	/// This  value type struct acts gets the server's reply messages in the form of a ELDALIA.K700.Core.Ftp.FtpPacket structure <see cref="T:ELDALIA.K700.Core.Ftp.FtpPacket"/>
	/// The following properties readily provide connection status and multiple linemessages forms part of the response.
	/// 1. ReplyCode
	/// 2. ReplyMessage
	/// 3. MultipleLines
	/// 
	/// </summary>
	public struct FtpPacket
	{
		private bool isMultiline ;
		private int  replycode ;
		private string replymessage ;

        /// <summary>
        /// Constructor of the structure
        /// Instanciates the structure with the values in the passed in string
        /// if parsing the string fails because of a badly foemed message from the server ,
        /// an ArgumentException is raised.
        /// 
        /// </summary>
        /// <param name="message">string,The response from the server</param> 
		public FtpPacket(string message)
		{
			try
			{
				replycode = int.Parse(message.Substring(0,3)) ;  
				if(message[3]=='-')
				{
					isMultiline = true ;
				}
				else
				{
					isMultiline = false ;
				}
				replymessage = message.Substring(4) ;
			}// try
			catch(Exception e)
			{
				string errMsg = "Invalid message received.";
				throw(new ArgumentException(errMsg,"message",e));
			}// catch
		}// constructor


		/// <summary>
		/// replycode of the server message
		/// </summary>
		public int ReplyCode
		{
			get{return replycode;}
		}

		/// <summary>
		/// Gets the Repsonse Message without ReplyCodes
		/// </summary>
		public string ReplyMessage
		{
			get{return replymessage;}
		}

		/// <summary>
		/// Gets a value indicating whether multiple Lines forms
		/// part of the reply message
		/// </summary>
		public bool MultipleLines
		{
			get{return isMultiline;}
		}

		/// <summary>
		/// Provides Equality check Utilty
		/// </summary>
		/// <param name="obj">object,is the rhs operand </param> 
		/// <returns>
		/// Equal or not Equal
		/// </returns>
		public override bool Equals(object obj)
		{
			return (obj is FtpPacket) && (this==(FtpPacket)obj);
		}

        /// <summary>
        ///  Overloaded supported <see cref="FtpPacket"/>
        ///  Provides Equality check Utilty
        /// </summary>
        /// <param name="lhs">FtpPacket,lhsoperand</param> 
        /// <param name="rhs">FtpPacket,rhsoperand</param> 
        /// <returns>Equal or not Equal</returns>
		public static bool operator ==(FtpPacket lhs, FtpPacket rhs)
		{
			// FtpPacket is a struct, so these null comparisons are always false and the result
			// depends only on the reply codes.
			if(lhs==null && rhs==null)
			{
				return true;
			}
			if(lhs==null || rhs==null)
			{
				return false;
			}
			return lhs.ReplyCode == rhs.ReplyCode;
		}
		

		/// <summary>
		/// Overloaded operator
		/// </summary>
		/// <param name="lhs">FtpPacket,lhsoperand</param> 
		/// <param name="rhs">FtpPacket,rhsoperand</param>
		/// <returns> Not Equal or Not</returns>
		public static bool operator !=(FtpPacket lhs, FtpPacket rhs)
		{
			// Kept consistent with == by comparing only reply codes.
			return !(lhs.ReplyCode==rhs.ReplyCode);
		}

		/// <summary>
		/// Writes the contents of the members in the required format
		/// </summary>
		public override string ToString()
		{
			return ReplyCode+" "+ReplyMessage;
		}
	}
}
