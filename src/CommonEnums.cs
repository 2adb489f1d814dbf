using JALRERIX.Infrastructure;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace JALRERIX.Entity
{
    /// <summary>
    /// 算子Scope
    /// </summary>
    public enum AlgorithmScope
    {
        /// <summary>
        /// 工位算子
        /// </summary>
        [Description("工位算子")]
        Station = 0,
        /// <summary>
        /// 功能流程算子
        /// </summary>
        [Description("功能流程算子")]
        Function = 1,
    }
    /// <summary>
    /// 算子输入图像类型
    /// </summary>
    public enum AlgorithmImageType
    {
        /// <summary>
        /// 未指定
        /// </summary>
        [Description("未指定")]
        None = 0,
        /// <summary>
        /// 图像输入1
        /// </summary>
        [Description("图像输入1")]
        GeneralInput01 = 10,
        /// <summary>
        /// 图像输入2
        /// </summary>
        [Description("图像输入2")]
        GeneralInput02 = 11,
        /// <summary>
        /// 图像输入3
        /// </summary>
        [Description("图像输入3")]
        GeneralInput03 = 12,
        /// <summary>
        /// 图像输入4
        /// </summary>
        [Description("图像输入4")]
        GeneralInput04 = 13,
        /// <summary>
        /// 图像输入5
        /// </summary>
        [Description("图像输入5")]
        GeneralInput05 = 14,
        /// <summary>
        /// 图像输入6
        /// </summary>
        [Description("图像输入6")]
        GeneralInput06 = 15,
        /// <summary>
        /// 图像输入7
        /// </summary>
        [Description("图像输入7")]
        GeneralInput07 = 16,
        /// <summary>
        /// 图像输入8
        /// </summary>
        [Description("图像输入8")]
        GeneralInput08 = 17,
        /// <summary>
        /// 图像输入9
        /// </summary>
        [Description("图像输入9")]
        GeneralInput09 = 18,
        /// <summary>
        /// 图像输入10
        /// </summary>
        [Description("图像输入10")]
        GeneralInput10 = 19,
        /// <summary>
        /// 除尘图像输入
        /// </summary>
        [Description("除尘图像输入")]
        DustInput = 20,

    }
    /// <summary>
    /// 算子输入ROI类型
    /// </summary>
    public enum AlgorithmROIType
    {
        /// <summary>
        /// 未指定
        /// </summary>
        [Description("未指定")]
        None = 0,
        /// <summary>
        /// ROI检测区域1
        /// </summary>
        [Description("ROI检测区域1")]
        ROIInput01 = 10,
        /// <summary>
        /// ROI检测区域2
        /// </summary>
        [Description("ROI检测区域2")]
        ROIInput02 = 11,
        /// <summary>
        /// ROI检测区域3
        /// </summary>
        [Description("ROI检测区域3")]
        ROIInput03 = 12,
        /// <summary>
        /// ROI检测区域4
        /// </summary>
        [Description("ROI检测区域4")]
        ROIInput04 = 13,
        /// <summary>
        /// ROI检测区域5
        /// </summary>
        [Description("ROI检测区域5")]
        ROIInput05 = 14,
        /// <summary>
        /// ROI检测区域6
        /// </summary>
        [Description("ROI检测区域6")]
        ROIInput06 = 15,
        /// <summary>
        /// ROI检测区域7
        /// </summary>
        [Description("ROI检测区域7")]
        ROIInput07 = 16,
        /// <summary>
        /// ROI检测区域8
        /// </summary>
        [Description("ROI检测区域8")]
        ROIInput08 = 17,
        /// <summary>
        /// ROI检测区域9
        /// </summary>
        [Description("ROI检测区域9")]
        ROIInput09 = 18,
        /// <summary>
        /// ROI检测区域10
        /// </summary>
        [Description("ROI检测区域10")]
        ROIInput10 = 19,
        /// <summary>
        /// ROI检测区域11
        /// </summary>
        [Description("ROI检测区域11")]
        ROIInput11 = 20,
        /// <summary>
        /// ROI检测区域12
        /// </summary>
        [Description("ROI检测区域12")]
        ROIInput12 = 21,
        /// <summary>
        /// ROI检测区域13
        /// </summary>
        [Description("ROI检测区域13")]
        ROIInput13 = 22,
        /// <summary>
        /// ROI检测区域14
        /// </summary>
        [Description("ROI检测区域14")]
        ROIInput14 = 23,
        /// <summary>
        /// ROI检测区域15
        /// </summary>
        [Description("ROI检测区域15")]
        ROIInput15 = 24,
        /// <summary>
        /// ROI检测区域16
        /// </summary>
        [Description("ROI检测区域16")]
        ROIInput16 = 25,
    }

    /// <summary>
    /// 算子类型
    /// </summary>
    public enum AlgorithmType
    {
        /// <summary>
        /// No captions are given, so a caption lookup has only the member name to work with.
        /// </summary>
        Normal = 0,     //无特型
        Summary = 1,    //工位结果汇总模块
        SubProcess = 2, //功能流程模块
        Preprocessing = 3, //预处理模块
    }

    /// <summary>
    /// 标定类型
    /// </summary>
    public enum CalibrateType
    {
        /// <summary>
        /// 固定相机标定
        /// </summary>
        [Description("固定相机标定")]
        FixeCamera = 0,
        /// <summary>
        /// 移动相机标定
        /// </summary>
        [Description("移动相机标定")]
        MobileCamera = 1,
    }


    /// <summary>
    /// 相机品牌
    /// </summary>
    public enum CameraBrand
    {
        /// <summary>
        /// Names are lowercase and there are no captions; the names themselves are what any text
        /// conversion produces.
        /// </summary>
        bmv = 0,
        dalsa = 1,
        webcam = 2,
    }
    
    /// <summary>
    /// 集合参数类型
    /// </summary>
    public enum CollectionParamType
    {
        /// <summary>
        /// 算子属性
        /// </summary>
        [Description("算子属性")]
        AlgorithmProperty = 0,
        /// <summary>
        /// 算子参数
        /// </summary>
        [Description("算子参数")]
        AlgorithmParameter = 1,
        /// <summary>
        /// 算子公差
        /// </summary>
        [Description("算子公差")]
        AlgorithmAllowance = 2,
    }
    /// <summary>
    /// 执行模式
    /// </summary>
    public enum ExecuteMode
    {
        /// <summary>
        /// 立即执行
        /// </summary>
        [Description("Run")]
        Execution = 0,
        /// <summary>
        /// 不执行
        /// </summary>
        [Description("buzhihang")]
        Inexecution = 1,
        /// <summary>
        /// 自定义执行
        /// </summary>
        [Description("zidingyi")]
        Custom = 2,
    }
    /// <summary>
    /// 执行指令类型
    /// </summary>
    public enum InstructionType
    {
        /// <summary>
        /// 执行
        /// </summary>
        [Description("zhihangzhiling")]
        Execute = 0,
        /// <summary>
        /// 控制
        /// </summary>
        [Description("kongzhizhiling")]
        Control = 1,
    }
    /// <summary>
    /// 执行指令动作功能
    /// </summary>
    public enum InstructionFunctions
    {
        /// <summary>
        /// 发送
        /// </summary>
        [Description("发送")]
        Send = 0,
        /// <summary>
        /// 监听
        /// </summary>
        [Description("监听")]
        Listen = 1,
    }
    /// <summary>
    /// 指令模块类型
    /// </summary>
    public enum CommandModuleType
    {       
        /// <summary>
        /// Arrangement and Preprocessing come after Process at 7 and 8; new members should continue
        /// from 9 so that stored values keep their meaning.
        /// </summary>
        Image = 0,
        Detection = 1,
        Measurement = 2,
        Location = 3,
        Recognition = 4,
        Communication = 5,
        Process = 6, 
        Arrangement = 7, //组合运行
        Preprocessing = 8, //预处理

    }
    /// <summary>
    /// 指令信道类型
    /// </summary>
    public enum ChancelType
    {
        /// <summary>
        /// 常规信道
        /// </summary>
        [Description("SerialPort")]
        SerialPort = 1,
        /// <summary>
        /// 网口传输
        /// </summary>
        [Description("TCP")]
        TCP = 2,
        /// <summary>
        /// Http
        /// </summary>
        [Description("HTTP")]
        HTTP = 3,
        /// <summary>
        /// 管道
        /// </summary>
        [Description("管道")]
        Pipeline = 4,
        /// <summary>
        /// 网口传输
        /// </summary>
        [Description("UDP")]
        UDP = 5,
        /// <summary>
        /// USB
        /// </summary>
        [Description("USB")]
        USB = 6,
        /// <summary>
        /// IO
        /// </summary>
        [Description("IO")]
        IO = 7,
        /// <summary>
        /// PLC
        /// </summary>
        [Description("PLC")]
        PLC = 8,
    }
    /// <summary>
    /// 指令控制类型
    /// </summary>
    public enum InstructionControlTypes
    {
        /// <summary>
        /// The members and values from Com to Pipe are the same as CommunicationMode, so changing
        /// one list without the other puts the two out of line; Signaling and Wait start at 10.
        /// </summary>
        [Description("Com")]
        Com = 0,

        [Description("Ethernet")]
        Ethernet = 1,

        [Description("IOCard")]
        IOCard = 2,

        [Description("Http")]
        Http = 3,

        /// <summary>
        /// The caption reads PLC but the member is Mitsuplc, so code that converts between caption
        /// and name sees different text.
        /// </summary>
        [Description("PLC")]
        Mitsuplc = 4,

        [Description("程序间通信")]
        Pipe = 5,

        /// <summary>
        /// 信号触发
        /// </summary>
        [Description("信号触发")]
        Signaling = 10,
        /// <summary>
        /// 等待
        /// </summary>
        [Description("等待")]
        Wait = 11,
    }
    /// <summary>
    /// 参数来源
    /// </summary>
    public enum ParamSourceType
    {
        /// <summary>
        /// 无
        /// </summary>
        [Description("无")]
        None = 0,
        /// <summary>
        /// 全局参数
        /// </summary>
        [Description("全局的")]
        Global = 1,
        /// <summary>
        /// 本地参数
        /// </summary>
        [Description("本地的")]
        Local = 2,
        /// <summary>
        /// 创建参数
        /// </summary>
        [Description("创建的")]
        Created = 3,
    }
    /// <summary>
    /// 参数状态
    /// </summary>
    public enum ParamStatus
    {
        /// <summary>
        /// 有效
        /// </summary>
        [Description("youxiaode")]
        Effective = 0,
        /// <summary>
        /// 屏蔽
        /// </summary>
        [Description("bingbide")]
        Shielded = 1,
        /// <summary>
        /// 禁用
        /// </summary>
        [Description("jinyongde")]
        Prohibited = 2,
    }
    /// <summary>
    /// 用途状态
    /// </summary>
    public enum PurposeType
    {
        /// <summary>
        /// The captions are the same as ParamStatus, but the third member is named Disable here and
        /// Prohibited there, so conversion by name does not carry across.
        /// </summary>
        [Description("youxiaode")]
        Effective = 0,
        /// <summary>
        /// 屏蔽
        /// </summary>
        [Description("bingbide")]
        Shielded = 1,
        /// <summary>
        /// 禁用
        /// </summary>
        [Description("jinyongde")]
        Disable = 2,
    }

    /// <summary>
    /// 参数匹配的逻辑运算
    /// </summary>
    public enum LogicalComputeType
    {
        /// <summary>
        /// This is the only member and its value is 0, so a default value of this type is always
        /// ResultFilter.
        /// </summary>
        ResultFilter = 0,
    }

    /// <summary>
    /// 参数来源类型
    /// </summary>
    public enum SourceType
    {
        /// <summary>
        /// 本地(手动输入参数)
        /// </summary>
        [Description("本地")]
        Local = 0,
        /// <summary>
        /// 引用属性
        /// </summary>
        [Description("引用属性")]
        ReferenceProperty = 1,
        /// <summary>
        /// 引用变量
        /// </summary>
        [Description("引用变量")]
        ReferenceVariable = 2,
        /// <summary>
        /// 引用标准结果
        /// </summary>
        [Description("引用基准结果")]
        ReferenceStdResult = 3,
        /// <summary>
        /// 引用标准图
        /// </summary>
        [Description("引用基准图")]
        ReferenceStdImage = 4,
    }

    /// <summary>
    /// 参数作用域
    /// </summary>
    [Flags]
    public enum SourceScope
    {
        /// <summary>
        /// 方案范围
        /// </summary>
        [Description("方案")]
        Task = 1,
        /// <summary>
        /// 工位范围
        /// </summary>
        [Description("工位")]
        Station = 2,
        /// <summary>
        /// 设备范围
        /// </summary>
        [Description("设备")]
        Equipment = 4,
        Client = 8,
        Original = 16,
        GlobalLimit = 32,
    }

    /// <summary>
    /// 方案初始化创建类型
    /// </summary>
    public enum SolutionCreatedMode
    {
        /// <summary>
        /// 默认模式
        /// </summary>
        Default = 0,
        /// <summary>
        /// 空模式
        /// </summary>
        Blank = 1,
        /// <summary>
        /// 复制模式
        /// </summary>
        Copy = 2,
    }

    /// <summary>
    /// 日志自动清理时间
    /// </summary>
    public enum RetentionTime
    {
        /// <summary>
        /// Each member's value is its number of days, so SevenDays casts to 7 and ThirtyDays to 30.
        /// </summary>
        [Description("7天")]
        SevenDays = 7,
        [Description("30天")]
        ThirtyDays = 30,
        [Description("60天")]
        SixtyDays = 60,
        /// <summary>
        /// Forever is -1 rather than a day count, so code that turns the value into a retention
        /// period has to handle it separately instead of adding -1 days.
        /// </summary>
        [Description("永久")]
        Forever = -1,
    }
    /// <summary>
    /// （标准工件）曝光图像类型
    /// </summary>
    public enum ImageTransType
    {
        /// <summary>
        /// 当前到基准
        /// </summary>
        [Description("当前到基准")]
        Current = 0,
        /// <summary>
        /// 基准到当前
        /// </summary>
        [Description("基准到当前")]
        Standard = 1,
    }
    /// <summary>
    /// 点集合类型标识
    /// </summary>
    public enum GetPointsType
    {
        /// <summary>
        /// Auto is 0 and is therefore the default when a value is not set.
        /// </summary>
        [Description("自动获取")]
        Auto = 0,//自动

        [Description("手动指定")]
        Draw = 1,//画图
    }
    /// <summary>
    /// Roi的类型
    /// </summary>
    public enum RoiLocalType
    {
        /// <summary>
        /// Captions are English shape names that differ from the member names, for example Round
        /// for an ellipse region.
        /// </summary>
        [Description("Rectangle")]
        Rect = 0,//RectangleRoi
        [Description("Polygon")]
        Polygon = 1,//PolgonRoi
        [Description("Round")]
        Round = 2,//EllipseRoi
    }
    /// <summary>
    /// 获取Point的类型
    /// </summary>
    public enum GetPointType
    {
        /// <summary>
        /// 由相机ROI外接矩形顶点确定
        /// </summary>
        [Description("Roi外接矩形")]
        RoiRect = 0,//相机ROI外接矩形顶点
        /// <summary>
        /// 固定点
        /// </summary>
        [Description("固定点")]
        FixPoint = 1,//固定点
    }

    /// <summary>
    /// 像素当量显示类型
    /// </summary>
    public enum PixelEquivalentType
    {
        /// <summary>
        /// Local is 0, so the local value is used unless Calibration is chosen explicitly.
        /// </summary>
        [Description("本地值")]
        Local = 0,//本地值
        [Description("标定值")]
        Calibration = 1,//标定值
    }
    /// <summary>
    /// 物理单位
    /// </summary>
    public enum PhysicalUnits
    {
        /// <summary>
        /// The member name μm uses a non-ASCII letter, so anything that parses the name from text
        /// has to keep that character as it is.
        /// </summary>
        [Description("毫米(mm)")]
        mm = 0,
        [Description("微米(μm)")]
        μm = 1,
    }
    /// <summary>
    /// 响应方式
    /// </summary>
    public enum eResponseMethod
    {
        /// <summary>
        /// 被动接受
        /// </summary>
        [Description("PassiveAcceptance")]
        PassiveAcceptance = 1,
        /// <summary>
        /// 主动接受
        /// </summary>
        [Description("InitiativeAcceptance")]
        InitiativeAcceptance = 2,
    }

    /// <summary>
    /// 监听机制
    /// </summary>
    public enum CommListenType
    {
        /// <summary>
        /// 被动获取
        /// </summary>
        [Description("被动接收")]
        ListenPassive = 2,
        /// <summary>
        /// 主动获取
        /// </summary>
        [Description("主动读取")]
        ListenActive = 1,
        /// <summary>
        /// 主动获取和被动获取
        /// </summary>
        [Description("主动和被动获取")]
        ListenActiveAndPassive = 3,

     
    }

    /// <summary>
    /// 回复类型
    /// </summary>
    public enum ReplyType
    {
        /// <summary>
        /// 即时回复
        /// </summary>
        [Description("jishihuifu")]
        TimelyReply = 1,
        /// <summary>
        /// 满足条件时回复
        /// </summary>
        [Description("manzutiaojianshihui")]
        ConditionReply = 2,
    }
    /// <summary>
    /// 应答类型
    /// </summary>
    public enum RespondType
    {
        /// <summary>
        /// 任意应答
        /// </summary>
        [Description("renyiyingda")]
        ArbitrarilyRespond = 1,
        /// <summary>
        /// 条件应答
        /// </summary>
        [Description("tiaojianyingda")]
        ConditionRespond = 2,
        /// <summary>
        /// 定长应答
        /// </summary>
        [Description("dingchangyingda")]
        FixedLengthRespond = 3,
        /// <summary>
        /// 匹配应答正则
        /// </summary>
        [Description("pipeiyingdazhengze")]
        MatchRespond = 4,
    }
    /// <summary>
    /// 条件判断类型
    /// </summary>
    public enum ContitionJudgeType
    {
        /// <summary>
        /// 任一端口满足即返回结果
        /// </summary>
        [Description("任一端口满足即返回")]
        Single = 1,
        /// <summary>
        /// 所所有端口满足才返回结果
        /// </summary>
        [Description("所有端口满足才返回")]
        All = 2,
    }
    /// <summary>
    /// 响应内容类型
    /// </summary>
    public enum RespondContentType
    {
        /// <summary>
        /// ACK应答
        /// </summary>
        [Description("CorrectResponse")]
        ACKRespond = 1,
        /// <summary>
        /// NAK应答
        /// </summary>
        [Description("ErrorResponse")]
        NAKRespond = 2,
    }
    /// <summary>
    /// 项目类型
    /// </summary>
    public enum ProjectType
    {
        /// <summary>
        /// None is 0 and has no caption, so it is the default value; a caption lookup has nothing
        /// to show for it.
        /// </summary>
        None = 0,
        /// <summary>
        /// 主控中心
        /// </summary>
        [Description("主端")]
        ControlCenter = 1,
        /// <summary>
        /// 执行单元
        /// </summary>
        [Description("执行终端")]
        ExecuteUnit = 2,
        /// <summary>
        /// 触发单元
        /// </summary>
        [Description("外部触发")]
        TriggerUnit = 3,

        /// <summary>
        /// 汇总单元
        /// </summary>
        [Description("结果汇总")]
        SummaryUnit = 4,
    }

    /// <summary>
    /// 设备启动模式
    /// </summary>
    public enum StartMode
    {
        /// <summary>
        /// 单机模式
        /// </summary>
        [Description("单机")]
        SingleMachine = 1,
        /// <summary>
        /// 多机模式
        /// </summary>
        [Description("多机")]
        MultiMachine = 2,
        /// <summary>
        /// 工具控制模式
        /// </summary>
        [Description("工具控制")]
        ToolControl = 3,
    }

    /// <summary>
    /// 显示类型
    /// </summary>
    public enum ShowShape
    {
        /// <summary>
        /// 包裹
        /// </summary>
        [Description("包裹")]
        Wrappaged = 1,
        /// <summary>
        /// 矩形
        /// </summary>
        [Description("矩形")]
        Rectangle = 2,
        /// <summary>
        /// 圆圈
        /// </summary>
        [Description("圆圈")]
        Circle = 3,
    }

    /// <summary>
    /// 属性级别
    /// </summary>
    public enum DefectPriority
    {
        /// <summary>
        /// The captions count from 1 and the values from 0: Level1 is 0 and Level8 is 7.
        /// </summary>
        [Description("Level1")]
        Level1 = 0,
        [Description("Level2")]
        Level2 = 1,
        [Description("Level3")]
        Level3 = 2,
        [Description("Level4")]
        Level4 = 3,
        [Description("Level5")]
        Level5 = 4,
        [Description("Level6")]
        Level6 = 5,
        [Description("Level7")]
        Level7 = 6,
        [Description("Level8")]
        Level8 = 7,
    }

    /// <summary>
    /// 汇总单位的工作类型
    /// </summary>
    public enum WorkstationType
    {
        /// <summary>
        /// 执行单元
        /// </summary>
        [Description("检测任务")]
        Normal = 0, //执行单元
        /// <summary>
        /// 前置单元
        /// </summary>
        [Description("外部触发")]
        Preposed = 1,//前置单元
        /// <summary>
        /// 后置单元
        /// </summary>
         [Description("结果汇总")]
        Postpositioned = 2, //后置单元
    }
    /// <summary>
    /// 时限设置
    /// </summary>
    public enum eTimeoutSetting
    {
        /// <summary>
        /// UnLimited is 0, so a value that is not set means no time limit.
        /// </summary>
        [Description("无限")]
        UnLimited = 0,//无限
        [Description("有限")]
        Limited = 1,//有限
    }
    /// <summary>
    /// 工位状态
    /// </summary>
    public enum WorkStationStaus
    {
        /// <summary>
        /// Values follow the order of the states, from not connected to a finished run; NG at 4 is
        /// after OK at 3.
        /// </summary>
        [Description("常规(未连接)")]
        Normal = 0,//常规
        [Description("连接上的")]
        Connected = 1,//连接上的
        [Description("正在运行")]
        Run = 2,//正在运行
        [Description("算子运行成功")]
        OK = 3,//算子运行成功
        [Description("算子运行失败")]
        NG = 4,//算子运行失败
    }
    /// <summary>
    /// 点的来源
    /// </summary>
    public enum ePointSource
    {
        /// <summary>
        /// These captions are romanised placeholder text rather than display wording, and they show
        /// as they are wherever a caption is used.
        /// </summary>
        [Description("quanju")]
        Global = 0,//全局
        [Description("bende")]
        Local = 1,//本地
    }
    /// <summary>
    /// 投影生成方式
    /// </summary>
    public enum eProjectionGenerationMethod
    {
        /// <summary>
        /// CalibrationGeneration is 0 and is therefore the default method.
        /// </summary>
        [Description("标定生成")]
        CalibrationGeneration = 0,//标定生成
        [Description("点集生成")]
        PointSetGeneration = 1,//点集生成
    }
    /// <summary>
    /// 投影旋转角度
    /// </summary>
    public enum eProjectionRotationAngle
    {
        /// <summary>
        /// Values are step counts rather than degrees: the angle is the value times 90, so
        /// TwoHundredSeventy is 3 and 3 * 90 = 270.
        /// </summary>
        [Description("0")]
        Zero = 0,//0
        [Description("90")]
        Niety = 1,//90
        [Description("180")]
        OneHundredEighty = 2,//180 
        [Description("270")]
        TwoHundredSeventy = 3,//270
    }
    /// <summary>
    /// 文本框选择器展示类型
    /// </summary>
    public enum ParamBoxType
    {
        /// <summary>
        /// ParamTextBox is 0 and is therefore the default display.
        /// </summary>
        [Description("文本框")]
        ParamTextBox = 0,
        [Description("下拉框")]
        ComboBox = 1,
    }

    /// <summary>
    /// TAB选项卡名称
    /// </summary>
    public enum TabType
    {
        /// <summary>
        /// 常规设置
        /// </summary>
        [Description("常规设置")]
        General = 1,
        /// <summary>
        /// 输入设置
        /// </summary>
        [Description("输入设置")]
        Input = 2,
        /// <summary>
        /// 属性设置
        /// </summary>
        [Description("属性设置")]
        Property = 4,
        /// <summary>
        /// 预处理
        /// </summary>
        [Description("预处理")]
        Pretreatment = 8,
        /// <summary>
        /// 公差设置
        /// </summary>
        [Description("公差设置")]
        Tolerance = 16,
        /// <summary>
        /// 分类设置
        /// </summary>
        [Description("分类设置")]
        Classification = 32,
        /// <summary>
        /// 区域设置
        /// </summary>
        [Description("区域设置")]
        Regional = 64,
    }
    /// <summary>
    /// Roi分组的类型
    /// </summary>
    public enum ROIGroupType
    {
        /// <summary>
        /// 无分组类型
        /// </summary>
        [Description("无分组")]
        NoneGroup = 0,
        /// <summary>
        /// 属性分组的类型
        /// </summary>
        [Description("属性分组")]
        PropertyGroup = 1,
        /// <summary>
        /// 公差分组的类型
        /// </summary>
        [Description("公差分组")]
        AllowanceGroup = 2,
        /// <summary>
        /// 参数分组的类型
        /// </summary>
        [Description("参数分组")]
        ParamGroup = 3,
    }
    /// <summary>
    /// 工作状态
    /// </summary>
    public enum WorkExecuteStatus
    {
        /// <summary>
        /// 常规
        /// </summary>
        [Description("空闲")]
        Normal = 0,
        /// <summary>
        /// 单次
        /// </summary>
        [Description("单次运行")]
        SingleRunning = 1,
        /// <summary>
        /// 连续
        /// </summary>
        [Description("连续运行")]
        ContinueRunning = 2,
        /// <summary>
        /// 复测
        /// </summary>
        [Description("复测")]
        Retestting = 3,
        /// <summary>
        /// 停止
        /// </summary>
        [Description("停止")]
        Stopping = 4,
        /// <summary>
        /// 单算子运行阶段
        /// </summary>
        [Description("单算子运行")]
        AlgorithmRunning = 5,
        /// <summary>
        /// 单算子复测阶段
        /// </summary>
        [Description("单算子复测")]
        AlgorithmRetestting = 6,
        /// <summary>
        /// 基准运行阶段
        /// </summary>
        [Description("基准运行")]
        AlgorithmStdRunning = 7,
    }
    /// <summary>
    /// 执行方式
    /// </summary>
    public enum eParallel
    {
        /// <summary>
        /// The captions are romanised text and show as they are.
        /// </summary>
        [Description("shizhongbinghang")]
        AlwaysParallel = 0,   // 始终并行

        [Description("jieshuhougebing")]
        MergeAfter = 1,       // 结束后各并

    }

    /// <summary>
    /// 判定结果
    /// </summary>
    public enum eRangeDetermined
    {
        /// <summary>
        /// NG is 1 and OK is 2, so the default value 0 is neither result; an uninitialised field
        /// holds no valid judgement.
        /// </summary>
        [Description("NG")]
        NG = 1,
        [Description("OK")]
        OK = 2
    }

    /// <summary>
    /// 取样方式
    /// </summary>
    public enum eSampling
    {
        [Description("完全取样")]
        Whole = 0,

        /// <summary>
        /// The captions give the fraction of the image sampled, while the names give the step on
        /// each side: taking every second pixel in both directions keeps 1/4, every third keeps
        /// 1/9, and every fourth keeps 1/16.
        /// </summary>
        [Description("1/4")]
        HalfOnSide = 1,

        [Description("1/9")]
        OneThirdOnSide = 2,

        [Description("1/16")]
        QuarterOnSide = 3,
    }

    /// <summary>
    /// 终端符
    /// </summary>
    public enum eTerminator
    {
        /// <summary>
        /// Only CRLF uses two bytes; the others add one byte or nothing, so the expected message
        /// length depends on this choice.
        /// </summary>
        [Description("回车")]
        Terminator_Enter = 0,    // 回车 CR
        [Description("换行")]
        Terminator_NewLine = 1,  // 换行 LF
        [Description("回车换行")]
        Terminator_EnterAndNewLine = 2,   // 回车换行 CRLF
        [Description("无")]
        Terminator_None = 3,              // 无
    }

    /// <summary>
    /// 通讯模式
    /// </summary>
    public enum CommunicationMode
    {
        /// <summary>
        /// 通信协议模式
        /// </summary>
        [Description("Com")]
        Com = 0,
        /// <summary>
        /// 网口通讯模式
        /// </summary>
        [Description("Ethernet")]
        Ethernet = 1,
        /// <summary>
        /// IOCard卡模式
        /// </summary>
        [Description("IOCard")]
        IOCard = 2,

        /// <summary>
        /// These members and values match the first six of InstructionControlTypes and should be
        /// changed together with them.
        /// </summary>
        [Description("Http")]
        Http = 3,

        [Description("PLC")]
        Mitsuplc = 4,

        [Description("程序间通信")]
        Pipe = 5,

    }

    /// <summary>
    /// io卡品牌
    /// </summary>
    public enum IOCardBrand
    {
        /// <summary>
        /// 雷赛
        /// </summary>
        [Description("雷赛")]
        LeadShine = 1,
        /// <summary>
        /// This member has no caption, so a caption lookup shows only its name.
        /// </summary>
        JALRERIX = 2,
    }
    /// <summary>
    /// 虚端口类型
    /// </summary>
    public enum PortType
    {
        /// <summary>
        /// 光源
        /// </summary>
        [Description("光源")]
        LightSource = 0,
        /// <summary>
        /// 其他
        /// </summary>
        [Description("其他")]
        Others = 1,
    }
    /// <summary>
    /// 是否点群
    /// </summary>
    public enum PointType
    {
        /// <summary>
        /// 点
        /// </summary>
        [Description("自定义点集")]
        Point = 0,
        /// <summary>
        /// 点群
        /// </summary>
        [Description("点集整体引用")]
        Points = 1,
    }
    /// <summary>
    /// 拍照模式
    /// </summary>
    public enum ePhotoMode
    {
        /// <summary>
        /// 单张拍照
        /// </summary>
        [Description("单张采图")]
        SingelPicture = 1,
        /// <summary>
        /// 多张拍照
        /// </summary>
        [Description("多张采图")]
        MultiplePictures = 2,
        /// <summary>
        /// 本地拍照
        /// </summary>
        [Description("本地图像")]
        LocalImage = 3,
    }
    /// <summary>
    /// 运行按钮状态
    /// </summary>
    public enum eRunButtonStatus
    {
        /// <summary>
        /// 断开
        /// </summary>
        [Description("断开")]
        DisConncet = 0,
        /// <summary>
        /// 连接
        /// </summary>
        [Description("连接")]
        Connect = 1,
        /// <summary>
        /// 运行
        /// </summary>
        [Description("运行")]
        Run = 2
    }
    /// <summary>
    /// 触发方式
    /// </summary>
    public enum TriggerMode
    {
        /// <summary>
        /// 外部触发
        /// </summary>
        [Description("外部触发")]
        External = 0,
        /// <summary>
        /// 内部触发
        /// </summary>
        [Description("内部触发")]
        Internal = 1,
        /// <summary>
        /// 连续采图
        /// </summary>
        [Description("连续触发")]
        Continuous = 2,
    }
    
    /// <summary>
    /// 触发来源
    /// </summary>
    public enum TriggerSource
    {
        /// <summary>
        /// IO触发
        /// </summary>
        [Description("IO触发")]
        IO = 0,
        /// <summary>
        /// 指令触发
        /// </summary>
        [Description("指令触发")]
        Command = 1,
    } 
    /// <summary>
    /// 工位图相关文件类型
    /// </summary>
    public enum SubSourceType
    {
        /// <summary>
        /// 标定文件
        /// </summary>
        Calibration = 0,
        /// <summary>
        /// 模板图像
        /// </summary>
        Model = 1,
        /// <summary>
        /// 工作站描述文件
        /// </summary>
        WorkStation = 2,
        /// <summary>
        /// Demura文件
        /// </summary>
        Demura = 3,
    }
    /// <summary>
    /// 通讯类型
    /// </summary>
    public enum Interface
    {
        /// <summary>
        /// 网口TCP
        /// </summary>
        [Description("网口TCP")]
        TCP = 0,
        /// <summary>
        /// 串口
        /// </summary>
        [Description("串口")]
        Serial = 1,
        /// <summary>
        /// IO
        /// </summary>
        [Description("IO")]
        IO = 2,
        /// <summary>
        /// USB
        /// </summary>
        [Description("USB")]
        USB = 3
    }
    /// <summary>
    /// 采集卡类型
    /// </summary>
    public enum InterfaceType
    {
        /// <summary>
        /// 千兆网卡
        /// </summary>
        [Description("千兆网卡")]
        GigabitNetCard = 0,
        /// <summary>
        /// CameraLink采集卡
        /// </summary>
        [Description("CameraLink卡")]
        CameraLinkCard = 1,
    }
    /// <summary>
    /// 'Set Point' 中的染色体方式 算子 ROI分成了两种类型
    ///(1)Point类型的img ROI
    ///(2)Points类型的img ROI
    ///第一个参数只能是Point，第二个参数可 Point或Points类型
    /// </summary>
    public enum eP2PType
    {
        /// <summary>
        /// The first side is always a single point, as the summary above says, so there is no
        /// member that starts from a point group and ends at a single point.
        /// </summary>
        [Description("单点-单点")]
        PointToPoint = 0,

        [Description("单点-点群")]
        PointToPoints = 1,

        [Description("点群-点群")]
        PointsToPoints = 2

    }
    /// <summary>
    /// ROI区域数据来源
    /// </summary>
    public enum eROISource
    {
        /// <summary>
        /// 0-输入: Input is 0, the value an uninitialised field holds.
        /// </summary>
        Input = 0,
        [Description("zhengtu")]
        FullPicture = 1,
        [Description("quanju")]
        Global = 2,
        [Description("bende")]
        Local = 3
    }

    /// <summary>
    /// 相机曝光方式:来自本地或变量
    /// </summary>
    public enum eExposureMethod
    {
        /// <summary>
        /// Values start at 1, so the default value 0 is not a valid exposure method.
        /// </summary>
        [Description("bende")]
        local = 1,
        [Description("Variable")]
        Variable = 2
    }

    /// <summary>
    /// 参数类型
    /// </summary>
    public enum ParamType
    {
        /// <summary>
        /// Values are not consecutive and some numbers (2, 4, 8, 14, 24, 28) are not used; the
        /// numbers are what gets stored, so new members need new numbers and must not reuse
        /// existing ones.
        /// </summary>
        None = 0,

        //字符串
        String = 1,

        //整型
        Integer = 3,

        //单精度
        Float = 5,

        //单精度数组
        Floats = 6,

        //布尔型
        Boolean = 7,

        //图像
        Image = 9,

        //图像数组
        Images = 10,

        //ROI
        ROI = 11,

        //ROI数组
        ROIs = 12,

        //缓冲区
        Buffer = 13,

        //旋转偏移
        Offset = 15,

        //旋转偏移数组
        Offsets = 16,

        //点
        Point = 17,

        //点集
        Points = 18,

        //线
        Line = 19,

        //线集合
        Lines = 20,

        //圆
        Circle = 21,

        //圆集合
        Circles = 22,

        //轮廓
        Contour = 23,

        //椭圆
        Ellipse = 25,

        //椭圆集合
        Ellipses = 26,

        //模板
        Model = 27,

        //矩形
        Rect = 29,
        //矩形集合
        Rects = 30,
    }

    /// <summary>
    /// 日志操作类型
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// Values start at 1, so 0 marks an operation type that was never set.
        /// </summary>
        [Description("添加")]
        Add = 1,
        [Description("编辑")]
        Edit = 2,
        [Description("删除")]
        Delete = 3,   
        [Description("登录")]
        Login = 4,
    }

    /// <summary>
    /// Lower values are higher levels: Developer is 1 and Operator is 4, so any check that compares
    /// levels numerically treats a smaller number as more privileged.
    /// </summary>
    public enum UserLevel
    {
        None = 0,
        [Description("开发者")]
        Developer = 1,
        [Description("管理员")]
        Administrator = 2,
        [Description("工程师")]
        Engineer = 3,
        [Description("操作员")]
        Operator = 4,
    }

    /// <summary>
    /// None is 0, so a right that is not set means no access; the values rise with the access
    /// granted.
    /// </summary>
    public enum RightType
    {
        [Description("无权限")]
        None = 0,
        [Description("只读")]
        OnlyRead = 1,
        [Description("可操作")]
        CanOperate = 2,
    }
    /// <summary>
    /// 算子运行阶段
    /// </summary>
    public enum RunAlgorithModel
    {
        /// <summary>
        /// 不运行任何算子,直接
        /// </summary>
        [Description("不运行")]
        Inexecution = 0,
        /// <summary>
        /// 运行所有算子
        /// </summary>
        [Description("所有算子")]
        Execution = 1,
        /// <summary>
        /// 仅仅只运行采图算子
        /// </summary>
        [Description("仅采图算子")]
        OnlySnap = 2,
    }
    /// <summary>
    /// 复测类型
    /// </summary>
    public enum eRetestRunMode
    {
        /// <summary>
        /// 仅仅只运行一次给定方式的循环时间
        /// </summary>
        [Description("changeyunhang")]
        SingleRun = 1,
        /// <summary>
        /// 仅仅只运行一次，选那个跑哪个
        /// </summary>
        [Description("shunxuyunhang")]
        RunSequentially = 2,
        /// <summary>
        /// 循环运行-给定个数
        /// </summary>
        [Description("liebiaoxunhuan")]
        ListLoop = 3,
        /// <summary>
        /// NG急停
        /// </summary>
        [Description("jiting")]
        NGEmergencyStop = 4,
        /// <summary>
        /// 方案复测循环
        /// </summary>
        [Description("fanganyunhang")]
        SchemeRunning = 5,
    }
    /// <summary>
    /// 复测的位置
    /// </summary>
    public enum eRetestPosition
    {
        /// <summary>
        /// 整机复测
        /// </summary>
        [Description("zhengji")]
        Machine = 1,
        /// <summary>
        /// 工作站复测
        /// </summary>
        [Description("Station")]
        Station = 2,
        /// <summary>
        /// 算子复测
        /// </summary>
        [Description("chansuanzi")]
        SingleOperator = 3,
    }

    /// <summary>
    /// 相机参数激活状态
    /// </summary>
    public enum ParamCharacter
    {
        /// <summary>
        /// 当前激活的参数
        /// </summary>
        [Description("常规参数")]
        Normal = 1,
        /// <summary>
        /// 基准参数
        /// </summary>
        [Description("基准参数")]
        Standard = 2,
    }
    /// <summary>
    /// P2P配置模式
    /// </summary>
    public enum RegionType
    {
        /// <summary>
        /// No captions are given; the second member has the value 1.
        /// </summary>
        Region = 0,
        Alignment =1 ,
    }

    /// <summary>
    /// 执行进度状态
    /// </summary>
    public enum ConfigStatusEnum
    {
        /// <summary>
        /// 待进行
        /// </summary>
        [Description("待进行")]
        Pending = 0,
        /// <summary>
        /// 进行中
        /// </summary>
        [Description("进行中")]
        Processing = 1,
        /// <summary>
        /// 已完成
        /// </summary>
        [Description("已完成")]
        Completed = 2,
    }
    /// <summary>
    /// 图像显示状态：  鼠标的使用模式
    /// </summary>
    public enum ImageShowStatus
    {
        /// <summary>
        /// Only Move has an explicit value; every later member counts up from it by one, so
        /// inserting a member shifts every value after it and changes what stored numbers mean.
        /// </summary>
        Move=0,//移动模式:此模式下鼠标只能移动,不能做修改
        Edit,//编辑模式:此模式下鼠标可编辑当前选中的形状
        DrawPoint,//绘图模式:画点
        DrawLine,//画线段
        DrawPolyline,//画折线
        DrawRect,//画矩形
        DrawPolygen,//画多边形
        DrawCircle,//画圆
        DrawEllipse,//椭圆
        DrawRing,//圆环
    }

    /// <summary>
    /// No explicit values are given, so Calibration is 0, Exposure is 1 and RegisteredBaseModel is
    /// 2; reordering the members changes what any stored number refers to.
    /// </summary>
    public enum FuncType
    {
        [Description("标定")]
        Calibration,
        [Description("曝光")]
        Exposure,
        [Description("注册基准模型")]
        RegisteredBaseModel,
    }

    /// <summary>
    /// Demura简易文件格式
    /// </summary>
    public enum DemuraSimpleAWBModel
    {
        /// <summary>
        /// CSV is 0 and is therefore the default format.
        /// </summary>
        [Description("CSV")]
        CSV = 0,
        [Description("矫正图")]
        BGRImage = 1,
    }

    /// <summary>
    /// 以太网协议
    /// </summary>
    public enum EthernetMode
    {
        /// <summary>
        /// No captions are given; Tcp is 0 and is the default.
        /// </summary>
        Tcp = 0,
        Udp = 1,
    }
    /// <summary>
    /// 登录模式
    /// </summary>
    public enum LoginMode
    {
        /// <summary>
        /// The startup variants ask for input only at launch, while the first two set what each
        /// login needs.
        /// </summary>
        Password=0,//输入账号+密码进入
        NoPassword=1,//只有输入账号即可进入
        PasswordStartup=2,//启动的时候需要输入账号+密码进入
        NoPasswordStartup=3,//启动的时候只需要输入账号
    }
    /// <summary>
    /// 界面颜色枚举
    /// </summary>
    public enum eColors
    {
        /// <summary>
        /// Red is 0, so a value that is not set falls back to red.
        /// </summary>
        [Description("Red")]
        Red = 0, //默认色 为 红色

        [Description("Green")]
        Green = 1, //绿色

        [Description("Blue")]
        Blue = 2, //蓝色

        [Description("White")]
        White = 3 //白色
    }
    /// <summary>
    /// 工站显示形状
    /// </summary>
    public enum SignShape
    {
        /// <summary>
        /// 工站显示形状-轮廓包裹
        /// </summary>
        [Description("lunkuobaoguo")]
        Contour = 0,
        /// <summary>
        /// 工站显示形状-矩形
        /// </summary>
        [Description("juxingbaoguo")]
        Rect = 1,
        /// <summary>
        /// 工站显示形状-圆形
        /// </summary>
        [Description("yuanxingbaoguo")]
        Circle = 2,
    }
    /// <summary>
    /// 输入类型
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// The numbers match ParamSourceType only for Created (3); Literal is 0 here, while 0 means
        /// None there.
        /// </summary>
        Literal=0,//文字
        Property=1,//属性,
        Variant=2,//全局变量
        Created=3,//创建变量
    }
    /// <summary>
    /// 变量来自那里
    /// </summary>
    public enum VariantScope
    {
        /// <summary>
        /// 本地
        /// </summary>
        [Description("本地的")]
        Local,
        /// <summary>
        /// 多机时，指的是多机server端
        /// </summary>
        [Description("多机服务端")]
        AOIServer,
    }
    /// <summary>
    /// 变量类型
    /// </summary>
    public enum VariantType
    {
        /// <summary>
        /// VariantInstance is 0, so a field of this type defaults to VariantInstance unless it is
        /// set.
        /// </summary>
        VariantInstance = 0,//Instance
        VariantStatic = 1,//Static
    }

    /// <summary>
    /// 指令类别
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// All is 0, so a value that is not set means every category.
        /// </summary>
        [Description("所有")]
        All = 0,
        [Description("画检")]
        Picture = 1,
        [Description("外观")]
        Surface = 2,
    }

    /// <summary>
    /// 控制方式
    /// </summary>
    public enum ControlWay
    {
        /// <summary>
        /// 常开
        /// </summary>
        [Description("常开")]
        OpenAlways = 0,
        /// <summary>
        /// 常闭
        /// </summary>
        [Description("常闭")]
        CloseAlways = 1,
    }

    /// <summary>
    /// 数据类型
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// Values are consecutive from 0 and do not match ParamType: Integer is 0 here and 3 there.
        /// </summary>
        [Description("整数")]
        Integer = 0,
        [Description("单精度")]
        Float = 1,
        [Description("双精度")]
        Double = 2,
        [Description("点")]
        Point = 3,
        [Description("布尔型")]
        Bool = 4,
        [Description("矩形")]
        Rectangle = 5,
        [Description("图像")]
        BMImage = 6,
    }

    /// <summary>
    /// 引用类型
    /// </summary>
    public enum ReferenceType
    {
        /// <summary>
        /// No captions are given; SingleReference is 0 and is the default.
        /// </summary>
        SingleReference = 0,
        ListReference = 1,
    }

    /// <summary>
    /// 图像保存类型
    /// </summary>
    public enum SaveImageType
    {
        /// <summary>
        /// None is 0, so images are not saved unless this is set.
        /// </summary>
        [Description("不保存")]
        None = 0,
        [Description("只保存NG图像")]
        NGImage = 1,
        [Description("保存NG/OK图像")]
        NGAndOKImage = 2,
    }

    /// <summary>
    /// 存储数据时的图像保存类型
    /// </summary>
    public enum SaveImageTypeOfSaveData
    {
        /// <summary>
        /// Here 0 saves OK images, whereas in SaveImageType 0 saves nothing, so the two cannot be
        /// converted by number.
        /// </summary>
        [Description("存储OK图像")]
        SaveData_SaveOKImage = 0,
        [Description("存储NG图像")]
        SaveData_SaveNGImage = 1,
        [Description("存储OK/NG图像")]
        SaveData_SaveOKNGImage = 2,
    }

    /// <summary>
    /// 排序方式
    /// </summary>
    public enum SortMethod
    {
        /// <summary>
        /// The values come in pairs, ascending then descending, for X, Y and similarity.
        /// </summary>
        [Description("X升序")]
        XAsc = 0,
        [Description("X降序")]
        XDesc = 1,
        [Description("Y升序")]
        YAsc = 2,
        [Description("Y降序")]
        YDesc = 3,
        [Description("相似度升序")]
        SimilarAsc = 4,
        [Description("相似度降序")]
        SimilarDesc = 5,
    }

    /// <summary>
    /// 起始点位置
    /// </summary>
    public enum StartPoint
    {
        /// <summary>
        /// TopLeft is 0 and is therefore the default corner.
        /// </summary>
        [Description("左上角")]
        TopLeft = 0,
        [Description("右上角")]
        TopRight = 1,
        [Description("左下角")]
        BottomLeft = 2,
        [Description("右下角")]
        BottomRight = 3,
    }

    /// <summary>
    /// 像素排列结构
    /// </summary>
    public enum ePiexlStructure
    {
        /// <summary>
        /// The member names say Pentile and Delta while the captions describe the layout; the
        /// caption of Delta2 is spelled differently and shows that way.
        /// </summary>
        [Description("钻石排列")]
        Pentile = 0,
        [Description("钻石排列2")]
        Pentile2 = 1,
        [Description("Delta排列")]
        Delta = 2,
        [Description("Dalta排列2")]
        Delta2 = 3,
        [Description("电视排列")]
        TV = 4,
    }
}
