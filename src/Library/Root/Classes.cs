//****************************************************
//*    マスタクラス・共通画面 (このプログラムでは生成のみ)
//****************************************************
namespace clsTENPO { public class mclsTENPO { } }
namespace clsBUMON { public class mclsBUMON { } }
namespace clsSYSTM { public class mclsSYSTM { } }
namespace clsTANTO { public class mclsTANTO { } }
namespace clsSNAME { public class mclsSNAME { } }
namespace frmMASTER_GET { public class mfrmMASTER_GET : System.Windows.Forms.Form { } }
namespace cls画面 { public class mcls画面 { } }
