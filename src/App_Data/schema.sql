-- The site's database, in T-SQL; loaded through the SqlClient stand-in (stubs/sqlcmd.cs).
create table t_userinfo (id int identity(1,1) primary key, s_account varchar(50), s_password varchar(50), s_passwordview varchar(50), s_email varchar(100), s_qq varchar(50), s_question varchar(100), s_answer varchar(100), d_regdate datetime, i_use int default 1, i_class int default 0)
GO
create table t_webinfo (s_usernumber varchar(50), s_account varchar(50), s_weburl varchar(200), s_webname varchar(100), s_webtext varchar(500), i_webclass int, i_private int, s_addsort int, s_weblinkman varchar(50), s_address varchar(200), s_postnum varchar(20), s_tel varchar(50), d_regdate datetime, i_use int default 1)
GO
create table t_visitinfo (id int identity(1,1) primary key, s_usernumber varchar(50), s_ip varchar(50), s_browser varchar(50), s_platform varchar(50), d_fvisit datetime, d_lvisit datetime, i_ptoid int, i_visitnum int, i_class int, s_furl varchar(1000), s_curl varchar(1000), i_gonum int, i_dx int, wh varchar(50), intnet int, inthv int)
GO
create table t_origin (s_usernumber varchar(50), s_keyword varchar(200), d_date datetime, i_search int, i_num int)
GO
create table t_address (id int primary key, ip1 bigint, ip2 bigint, city varchar(100))
GO
create table t_network (ip1 bigint, ip2 bigint, intNet int)
GO
create table t_text (i_class int, m_text text)
GO
create table t_news (id int identity(1,1) primary key, txtcaption varchar(200), txtContent text)
GO
create table t_area (id int primary key, txtCaption varchar(50))
GO
insert into t_area (id, txtCaption) values (1,'北京市'),(2,'天津市'),(3,'河北省'),(4,'山西省'),(5,'内蒙古自治区'),(6,'辽宁省'),(7,'吉林省'),(8,'黑龙江省'),(9,'上海市'),(10,'江苏省'),(11,'浙江省'),(12,'安徽省'),(13,'福建省'),(14,'江西省'),(15,'山东省'),(16,'河南省'),(17,'湖北省'),(18,'湖南省'),(19,'广东省'),(20,'广西壮族自治区'),(21,'海南省'),(22,'重庆市'),(23,'四川省'),(24,'贵州省'),(25,'云南省'),(26,'西藏自治区'),(27,'陕西省'),(28,'甘肃省'),(29,'青海省'),(30,'宁夏回族自治区'),(31,'新疆维吾尔自治区'),(32,'台湾省'),(33,'香港特别行政区'),(34,'澳门特别行政区')
GO
