-- TravelData のデータベース (PostgreSQL)。./start がデータベースのないときだけ読み込みます。
create sequence reg_number;

create table user_tbl (
	empid varchar(10) primary key,
	passwd varchar(20) not null,
	empname varchar(20) not null,
	email varchar(50) not null,
	department varchar(20) not null,
	position varchar(20) not null
);

create table traveldata (
	regnumber integer primary key,
	empid varchar(10) references user_tbl,
	regdate timestamp,
	traveldate timestamp,
	visitto varchar(50),
	direction varchar(5),
	depart varchar(20),
	arrival varchar(20),
	travelway varchar(20),
	reason varchar(50),
	fare numeric,
	approvalstate varchar(20),
	approvaldate timestamp
);

insert into user_tbl values
	('E001', 'pass1', '山田太郎', 'yamada@example.com', '営業部', '部長'),
	('E002', 'pass2', '佐藤花子', 'sato@example.com', '営業部', '主任'),
	('E003', 'pass3', '鈴木一郎', 'suzuki@example.com', '開発部', '課長');
