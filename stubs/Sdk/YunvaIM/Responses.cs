// Stand-in for Yunva IM's responses (Im*Resp) and its CmdChannel: the fields the game reads. result 0 is success.
namespace YunvaIM
{
    public enum CmdChannel
    {
    }

    public class ImRecordStopResp
    {
        public string strfilepath;
    }

    public class ImUploadFileResp
    {
        public int result;
        public string fileurl;
    }

    public class ImDownLoadFileResp
    {
        public int result;
        public string msg;
        public string filename;
    }

    public class ImSpeechStopResp
    {
        public int result;
        public string text;
    }

    public class ImRecordFinishPlayResp
    {
        public int result;
    }
}
