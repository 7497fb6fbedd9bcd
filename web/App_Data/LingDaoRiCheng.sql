-- 领导日程模块的数据表；时间存为文本 "yyyy-MM-dd HH:mm"
CREATE TABLE IF NOT EXISTS LDRC_LingDaoLeiXingMiaoShuXinXi (
	HangBiaoShi INTEGER PRIMARY KEY,
	LingDaoLeiXing INTEGER,
	MiaoShu TEXT,
	CiXu INTEGER
);
CREATE TABLE IF NOT EXISTS LDRC_ShiYouJiChuXinXi (
	HangBiaoShi INTEGER PRIMARY KEY,
	BiaoShi INTEGER,
	MingCheng TEXT,
	CiXu INTEGER
);
CREATE TABLE IF NOT EXISTS LDRC_QuanXianJueSe (
	HangBiaoShi INTEGER PRIMARY KEY,
	BiaoShi INTEGER,
	JiLuLeiXing INTEGER,
	LingDaoLeiXing INTEGER,
	RenYuanBiaoShi INTEGER,
	SuoShuQuanXianBiaoShi INTEGER,
	MingCheng TEXT,
	CiXu INTEGER
);
CREATE TABLE IF NOT EXISTS LDRC_RiChengXinXi (
	HangBiaoShi INTEGER PRIMARY KEY,
	RenYuanBiaoShi INTEGER,
	LingDaoLeiXing INTEGER,
	ShiYouBiaoShi INTEGER,
	CiXu INTEGER,
	QuanXianDanWeiBiaoShi INTEGER,
	JiLuZhuangTai INTEGER,
	SheZhiRenBiaoShi INTEGER,
	ShenPiRen TEXT,
	KaiShiShiJian TEXT,
	JieShiShiJian TEXT,
	RiChengZhuTi TEXT,
	DiDian TEXT,
	MiaoShu TEXT,
	FaBuShiJian TEXT,
	SheZhiRenMingCheng TEXT,
	SheZhiShiJian TEXT
);
CREATE TABLE IF NOT EXISTS LDRC_RiChengChaKanShouQuan (
	HangBiaoShi INTEGER PRIMARY KEY,
	CaoZuoDuiXiangBiaoShi INTEGER,
	CaoZuoDuiXiangLeiXing INTEGER,
	RiChengBiaoShi INTEGER,
	SheZhiRenBiaoShi INTEGER,
	SheZhiRenMingCheng TEXT,
	SheZhiShiJian TEXT,
	CiXu INTEGER
);
-- 门户的机构目录（属门户所有，这里只建模块读取的列）：LeiXing 0 单位，1 组别，2 人员
CREATE TABLE IF NOT EXISTS DW_JiGouFenLei (
	BiaoShi INTEGER PRIMARY KEY,
	MingCheng TEXT,
	LeiXing INTEGER,
	YiJiDanWeiBiaoShi INTEGER,
	ErJiDanWeiBiaoShi INTEGER,
	SanJiDanWeiBiaoShi INTEGER,
	SiJiDanWeiBiaoShi INTEGER,
	WuJiDanWeiBiaoShi INTEGER,
	LiuJiDanWeiBiaoShi INTEGER,
	ZuBiaoShi INTEGER
);
