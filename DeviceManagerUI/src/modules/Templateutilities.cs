/*
 * Holds static helpers for templates and messaging. Templateutilities reads the greeting and
 * signature lists through DataManager. It also narrows a TemplateManager's query to numbers that
 * match a network's prefixes, swapping the narrowed text into the manager only while it runs.
 * WebSMS sends single messages and fetches the credit balance over HTTP, using URL templates and
 * values read from static members of DmMainFrame, and it checks whether the internet can be
 * reached.
 */
namespace DeviceManager.UI.modules
{
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using DeviceManager.UI;
using System.Text;
using System.Net;
using System.IO;
/// <summary>
/// Provides the Template utilitiesclass for handling all templation related funtionalities.
/// </summary>
public class Templateutilities 
{
    public  Templateutilities()
    {
    }
    /// <summary>
    /// Retrieves All the Greetings ...
    /// </summary>
    /// <returns></returns>
    public static DataSet GetGreetings()
    {
        // Returns every row of the Greetings table plus one extra row whose Greeting is None; that
        // row is added only in memory, not to the database. Any error is shown in a message box,
        // and the set is returned as far as it was filled.
        OleDbConnection OleCon=null;
        DataSet DsGreetings=null;
        OleDbDataAdapter OleDa=null;
        string strsql=string.Empty;
        
        try
        {
            strsql="select *  from Greetings";
            DsGreetings=new DataSet();
            OleCon=DataManager.GetConnection();
            // An open connection is closed first. Fill then opens and closes the closed connection
            // itself, leaving it closed afterwards.
            if(OleCon.State==System.Data.ConnectionState.Open)
            {
                OleCon.Close();
            }
            OleDa=new OleDbDataAdapter(strsql,OleCon);
            OleDa.Fill(DsGreetings);
            DataRow dr=DsGreetings.Tables[0].NewRow();
            dr["Greeting"]="None";
            DsGreetings.Tables[0].Rows.Add(dr);
            return DsGreetings;
        }
        catch(Exception ex)
        {
            
            MessageBox.Show(ex.Message);
            return DsGreetings;
        }
        finally
        {
            if(OleCon.State==ConnectionState.Open)
            {
                OleCon.Close();
            }
        }
    }
    /// <summary>
    /// Retrieves All the Signatures ...
    /// </summary>
    /// <returns></returns>
    public static DataSet GetSignatures()
    {
        // Same steps as GetGreetings, but it reads the Signatures table and appends a Signature of
        // None. Errors are swallowed without a message, and the set is returned as far as it was
        // filled.
        OleDbConnection OleCon=null;
        DataSet DsGreetings=null;
        OleDbDataAdapter OleDa=null;
        string strsql=string.Empty;
        
        try
        {
            strsql="select *  from Signatures";
            DsGreetings=new DataSet();
            OleCon=DataManager.GetConnection();
            if(OleCon.State==System.Data.ConnectionState.Open)
            {
                OleCon.Close();
            }
            OleDa=new OleDbDataAdapter(strsql,OleCon);
            OleDa.Fill(DsGreetings);
            DataRow dr=DsGreetings.Tables[0].NewRow();
            dr["Signature"]="None";
            DsGreetings.Tables[0].Rows.Add(dr);
            return DsGreetings;
        }
        catch(Exception)
        {
           
            return DsGreetings;
        }
    }
    /// <summary>
    /// Retrieves the numbers that belong to the given network.
    /// </summary>
    /// <param name="strNetworkType"></param>
    /// <param name="strField"></param>
    /// <param name="ObjManager"></param>
    /// <returns></returns>
    public static DataSet GetNetworkNumbers(string strNetworkType,string strField, TemplateManager ObjManager)
    {
        // Builds a filter with one LIKE test per prefix stored for the network, adds it to a copy
        // of ObjManager.Query and runs that copy against the manager's data source. Returns null
        // when the network has no NetworkTypes row or an empty prefix list, and an empty DataSet
        // when DataSource matches none of the four handled names.
        DataSet DsNetwork=new DataSet();
        // Doubling single quotes keeps a name such as O'Net inside the string literal. A null name
        // joins as empty text, so the query looks for NetName = ''.
        string strQuery="select prefixes from NetworkTypes where NetName = '"+(strNetworkType==null?strNetworkType:strNetworkType.Replace("'","''"))+"'";
        DsNetwork=DataManager.ExecuteQuery(strQuery);
        DataSet DsNetworkNumbers=null;
		 
		string strTmpQuery=ObjManager.Query; //Temparary for old query

        if(DsNetwork.Tables[0].Rows.Count>0)
        {
            string strPrefixs=DsNetwork.Tables[0].Rows[0][0].ToString();

            if(strPrefixs!="")
            {
                DsNetworkNumbers=new DataSet();
                // The prefixes value is a comma-separated list, and each piece has its quotes
                // doubled because it goes inside a quoted LIKE pattern. Spaces around commas are
                // kept, so "91, 92" yields the piece " 92".
                string [] strSplitPrefixs=strPrefixs.Split(',');
                for (int j=0;j<strSplitPrefixs.Length;j++)
                {
                    strSplitPrefixs[j]=strSplitPrefixs[j].Replace("'","''");
                }
                string strBracketField=strField==null?strField:strField.Replace("]","]]");
                string strNumbers ="["+strBracketField+"] like "; 
                switch(ObjManager.DataSource)
                {
                    // For example, field Mobile with prefixes 91,92 gives [Mobile] like '%91%' or
                    // [Mobile] like '%92%', which matches a prefix anywhere in the value.
                    case "Sql Server":
                        for (int i=0;i<strSplitPrefixs.Length;i++)
                        {
                            if(i==strSplitPrefixs.Length-1)
                                strNumbers+="'%"+strSplitPrefixs[i].ToString()+"%'";
                            else
                                strNumbers+="'%"+strSplitPrefixs[i].ToString()+"%' or ["+strBracketField+"] like ";
                        }
                    break;
                    case "Oracle":
                        strNumbers=strField+" like ";
                            for (int i=0;i<strSplitPrefixs.Length;i++)
                            {
                                if(i==strSplitPrefixs.Length-1)
                                    strNumbers+="'%"+strSplitPrefixs[i].ToString()+"%'";
                                else
                                    strNumbers+="'%"+strSplitPrefixs[i].ToString()+"%' or "+strField+" like ";
                            }
                        break;
                    // Here each pattern is the prefix followed by six single-character wildcards.
                    // With prefix 91, a value matches only when 91 is followed by exactly six more
                    // characters at its end, as in 4491123456.
                    case "MsAccess":
                        for (int i=0;i<strSplitPrefixs.Length;i++)
                        {
                            if(i==strSplitPrefixs.Length-1)
                                strNumbers+="'%"+strSplitPrefixs[i].ToString()+"______'";
                            else
                                strNumbers+="'%"+strSplitPrefixs[i].ToString()+"______' or ["+strBracketField+"] like ";
                        }
                    break;
                    case "MsExcel":
                        for (int i=0;i<strSplitPrefixs.Length;i++)
                        {
                            if(i==strSplitPrefixs.Length-1)
                                strNumbers+="'%"+strSplitPrefixs[i].ToString()+"%'";
                            else
                                strNumbers+="'%"+strSplitPrefixs[i].ToString()+"%' or ["+strBracketField+"] like ";
                            
                        }
                    break;
                }

                int intWhereIndex=0;
                // Any case-insensitive occurrence of "where" after the first character counts as
                // an existing WHERE clause. The filter is then joined with AND inside parentheses,
                // so any OR conditions already in the query keep their grouping.
                intWhereIndex=strTmpQuery.ToLower().IndexOf("where");
                if (intWhereIndex>0)
                {
                    strTmpQuery +=" and ("+strNumbers+")";

                }
                else
                {
                    strTmpQuery +=" where "+strNumbers;
                }

                string strtem="";

                switch(ObjManager.DataSource)
                {
                    

                    case "Sql Server":
                       
                        // The filtered text sits in Query only for the execute call, and the saved
                        // text is put back afterwards, so after a normal return ObjManager.Query
                        // is as it was.
                        strtem=ObjManager.Query;
                        ObjManager.Query=strTmpQuery;
                        DsNetworkNumbers=ObjManager.ExecuteSqlQuery();
                        ObjManager.Query=strtem;
                    break;
                    case "Oracle":
                       
                        strtem=ObjManager.Query;
                        ObjManager.Query=strTmpQuery;
                        DsNetworkNumbers=ObjManager.ExecuteOracleQuery();
                        ObjManager.Query=strtem;
                    break;
                    case "MsAccess":
                       
                        strtem=ObjManager.Query;
                        ObjManager.Query=strTmpQuery;
                        DsNetworkNumbers=ObjManager.ExecuteAccessQuery();
                        ObjManager.Query=strtem;
                    break;
                    case "MsExcel":
                       
                        strtem=ObjManager.Query;
                        ObjManager.Query=strTmpQuery;
                        DsNetworkNumbers=ObjManager.ExecuteExcelQuery();
                        ObjManager.Query=strtem;
                        
                    break;
                }
            }
        }
        return DsNetworkNumbers;
        
        
    }
}
/// <summary>
/// Provides the WebSMS class for handling all WebSMS functionalities.
/// </summary>
public class WebSMS
{
    /// <summary>
    /// These static fields are shared by all callers, and GetNumberOfCredits sets them on every
    /// call before using them.
    /// </summary>
    static string strType="";
    static string strId="";
    static string strEncrypt="";
    public WebSMS()
	{
	}
    /// <summary>
    /// Sends a SMS to the WebSMS function;
    /// </summary>
    /// <param name="Message">Message to send</param>
    /// <param name="ToNumber">Number to send</param>
    /// <returns></returns>
    public static bool SendSMS(string Message,string ToNumber)
    {
        // Fills the URL template from DmMainFrame with placeholders {0} to {6}: uid, pwd, the
        // constant 2, Sender, SenderNumber, the number and the escaped message. The message counts
        // as sent when the first line of the response starts with Success. Network and HTTP errors
        // are not caught here and reach the caller.
        string strUrl=DmMainFrame.url;
        // A leading plus is dropped, so +441234567890 is sent as 441234567890.
        if(ToNumber.StartsWith("+"))
        {
            ToNumber=ToNumber.Remove(0,1);
        }
        StringBuilder myBuilder = new StringBuilder();
        // EscapeDataString percent-encodes the message, so spaces and symbols such as & cannot
        // break the query string; the other values are inserted as they are.
        myBuilder.AppendFormat(strUrl,DmMainFrame.uid,DmMainFrame.pwd,"2",DmMainFrame.Sender,DmMainFrame.SenderNumber,ToNumber,Uri.EscapeDataString(Message));
        HttpWebRequest myRequest = (HttpWebRequest)HttpWebRequest.Create(myBuilder.ToString());
        WebResponse myResponse = (HttpWebResponse)myRequest.GetResponse();
        Stream myStream = myResponse.GetResponseStream();
        System.Text.Encoding encode = System.Text.Encoding.GetEncoding("utf-8");
        StreamReader myStreamReader = new StreamReader(myStream,encode);
        string strResult = myStreamReader.ReadLine();
        myStreamReader.Close();
        myResponse.Close();
        if(strResult.StartsWith("Success"))
        {
            return true;
        }
        else
        {
            return false;
        }
        
    }
    /// <summary>
    /// Retrieves the number of credits as double.
    /// </summary>
    /// <returns></returns>
    public static double GetNumberOfCredits()
    {
        // Returns the credit balance or a negative code. The codes are -2 when the reply starts
        // with "Failed : 205", -4 for "Failed : 999" and -1 for any other reply. It returns -3
        // when anything throws, including a template with more placeholders than the values
        // supplied.
        try
        {
            // When the flag is the text "true", the type, the flag and strCPUID are passed through
            // TemplatWizard.Security.Encrypt before going into the URL; otherwise they go in as
            // plain text.
            if(DmMainFrame.strEncryptUrl=="true")
            {
                strType=TemplatWizard.Security.Encrypt("2");
                strEncrypt=TemplatWizard.Security.Encrypt(DmMainFrame.strEncryptUrl);
                strId=TemplatWizard.Security.Encrypt(DmMainFrame.strCPUID);
            }
            else
            {
                strType="2";
                strEncrypt="true";
                strId=DmMainFrame.strCPUID;
            }
            
            StringBuilder myBuilder11 = new StringBuilder();
            // An empty strCPUID drops the id argument, and the plain form also drops the flag. The
            // template is therefore filled with three, four or five values: uid as {0}, pwd as
            // {1}, then whichever of the flag, the type and the id are present.
            if(DmMainFrame.strCPUID=="")
            {
                if(DmMainFrame.strEncryptUrl=="true")
                {
                    myBuilder11.AppendFormat(DmMainFrame.CreditsUrl,DmMainFrame.uid,DmMainFrame.pwd,strEncrypt,strType);
                }
                else
                {
                    myBuilder11.AppendFormat(DmMainFrame.CreditsUrl,DmMainFrame.uid,DmMainFrame.pwd,strType);
                }
            }
            else
            {
                if(DmMainFrame.strEncryptUrl=="true")
                {
                    myBuilder11.AppendFormat(DmMainFrame.CreditsUrl,DmMainFrame.uid,DmMainFrame.pwd,strEncrypt,strType,strId);
                }
                else
                {
                    myBuilder11.AppendFormat(DmMainFrame.CreditsUrl,DmMainFrame.uid,DmMainFrame.pwd,strType,strId);
                }
            }
            
            HttpWebRequest myRequest1 = (HttpWebRequest)HttpWebRequest.Create(myBuilder11.ToString());
            WebProxy myProxy=new WebProxy();
            myProxy.BypassProxyOnLocal=true;
            try
            {
                // The default proxy is used only when it has an address with a non-empty
                // authority. Any error during this check, such as a proxy with no address, is
                // ignored, and the request keeps its own proxy setting.
                if(WebProxy.GetDefaultProxy().Address.Authority.ToString()!="")
                {
                    myRequest1.Proxy=WebProxy.GetDefaultProxy();
                }
            }
            catch(Exception)
            {}
            WebResponse myResponse1 = (HttpWebResponse)myRequest1.GetResponse();
            Stream myStream1 = myResponse1.GetResponseStream();
            System.Text.Encoding encode1 = System.Text.Encoding.GetEncoding("utf-8");
            StreamReader myStreamReader1 = new StreamReader(myStream1,encode1);
            string strResult1 = myStreamReader1.ReadLine();
            myStreamReader1.Close();
            myResponse1.Close();
            string []strArr=new string[2];
            double strCredits=0;
            if(strResult1.StartsWith("Success"))
            {
                // For example, a reply of Success:150 splits into "Success" and "150", giving
                // 150.0. Text that is not a number throws, and the method returns -3.
                strArr= strResult1.Split(':');
                strCredits=Convert.ToDouble(strArr[1]);
                return strCredits;
            }

            else if(strResult1.StartsWith("Failed : 205"))
            {
                return -2;
            }
            else if(strResult1.StartsWith("Failed : 999"))
            {
                return -4;
            }
            else
            {
                return -1;
            }
        }
        catch (Exception)
        {
            return -3;
            
        }
    }
    /// <summary>
    /// Checks whether an internet connection is available and returns bool.
    /// </summary>
    /// <returns></returns>
    public static bool NetConnection()
    {
        // Returns true when a request to a fixed public page gives a non-empty first line. An
        // empty first line, an empty body, a timeout or any other error gives false.
        try
        {
            HttpWebRequest myRequest11 = (HttpWebRequest)HttpWebRequest.Create("http://www.google.com");
            WebResponse myResponse11 = (HttpWebResponse)myRequest11.GetResponse();
            Stream myStream11 = myResponse11.GetResponseStream();
            System.Text.Encoding encode1 = System.Text.Encoding.GetEncoding("utf-8");
            StreamReader myStreamReader11 = new StreamReader(myStream11,encode1);
            string strResult11 = myStreamReader11.ReadLine().ToString();
            myStreamReader11.Close();
            myResponse11.Close();
            if(strResult11!="")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        catch(Exception)
        {
            return false;
        }
    }
}

}
