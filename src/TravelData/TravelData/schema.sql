-- TravelData のデータベース (PostgreSQL)。./start がデータベースのないときだけ読み込みます。
create extension pgcrypto;
create sequence reg_number;

create table user_tbl (
	empid varchar(10) primary key,
	passwd varchar(60) not null,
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
	('E001', crypt('pass1', gen_salt('bf', 10)), '山田太郎', 'yamada@example.com', '営業部', '部長'),
	('E002', crypt('pass2', gen_salt('bf', 10)), '佐藤花子', 'sato@example.com', '営業部', '主任'),
	('E003', crypt('pass3', gen_salt('bf', 10)), '鈴木一郎', 'suzuki@example.com', '開発部', '課長');
